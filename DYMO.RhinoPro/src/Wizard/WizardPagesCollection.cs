/*
 * One interface describes a wizard page: its help topic and the reading, writing, validation and
 * saving of its properties as a TDictionary. The other gives the pages and their controls by
 * index, page state, state saving and validation of all pages.
 */
using DYMO.Common;
using System.Windows.Forms;
using DYMO.RhinoPro.SDK;
using System.Diagnostics.CodeAnalysis;

namespace DYMO.RhinoPro.Wizard
{
    public interface IWizardPage
    {
        int HelpTopicID { get; }
        DYMO.Common.TDictionary GetPageProperties();
        void SetPageProperties(DYMO.Common.TDictionary values);
        bool ValidateProperties();
        void SerializeProperties();
    }

    public interface IWizardPagesCollection
    {
        int PagesCount { get; }
        IWizardPage GetPage(int index);
        UserControl GetPageControl(int index);

        TDictionary GetPageState(int index);
        void SavePagesState();

        bool ValidatePages();
    }
}
