/*
 * String constants that name the label wizard's items, kept in one place so every part of the
 * wizard uses the same key text. Each value is spelled exactly like its field name, so renaming a
 * field does not change the stored string unless the literal is edited too.
 */
using DYMO.Common;
using System.Windows.Forms;

namespace DYMO.RhinoPro.Wizard
{
   #region class WizardItems
   /// <summary>
   /// This class contains all of the items used on the label wizard
   /// </summary>
   class WizardItems
   {
      /// <summary>
      /// As const fields, these values are compiled into every place that uses them. Because the
      /// class has no access modifier, it is internal to this assembly.
      /// </summary>
      public const string LabelType = "LabelType";
      public const string TapeWidth = "TapeWidth";
      public const string LabelLengthMode = "LabelLengthMode";
      public const string LabelLength = "LabelLength";
      public const string FlagLength = "FlagLength";
      public const string PrintSeparator = "PrintSeparator";
      public const string DownloadLabel = "DownloadLabel";
      public const string CableDiameter = "CableDiameter";
      public const string WireGaugeId = "WireGaugeId";
      public const string FlagImageSymmetry = "FlagImageSymmetry";
      public const string PPanelPorts = "PPanelPorts";
      public const string PPanelPortStep = "PPanelPortStep";
      public const string PPanelReverse = "PPanelReverse";
      public const string TerminalBlockTerminals = "TerminalBlockTerminals";
      public const string TerminalBlockStep = "TerminalBlockStep";
      public const string GraphicLeaderFile = "GraphicLeaderFile";
      public const string GraphicTrailerFile = "GraphicTrailerFile";
      public const string ImportDataFile = "ImportDataFile";
      public const string SerialSequence = "SerialSequence";
      public const string SerialSequenceBarcodeType = "SerialSequenceBarcodeType";
      public const string ModuleFuseLength = "ModuleFuseLength";
      public const string ModuleModulesTotal = "ModuleModulesTotal";
      public const string ModuleMultipliers = "ModuleMultipliers";
   }
   #endregion
}
