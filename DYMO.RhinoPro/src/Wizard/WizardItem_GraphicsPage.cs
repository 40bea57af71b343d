/*
 * Lets the user pick an optional leader image and trailer image for a label in a wizard, and
 * reports their file paths as page properties. Clicking an add button or a sample picture goes
 * through GetImage, which shows a file dialog and loads the chosen file. The result is stored in
 * _leader or _trailer and shown as a thumbnail, and UpdateButtons then relabels and enables the
 * buttons. The delete buttons clear the field and put the placeholder back. GetPageProperties
 * reads both fields, plus either a data file name or a serial sequence, into one shared
 * dictionary.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro.Wizard
{
 public partial class WizardItem_GraphicsPage : UserControl, IWizardPage
 {
  //
  // private variables
  //

  private TDictionary _values = new TDictionary();
  /// <summary>
  /// Null means no leader image is chosen, and GetPageProperties then writes an empty string as its
  /// file name.
  /// </summary>
  private NamedImage _leader = null;
  private NamedImage _trailer = null;
  /// <summary>
  /// Placeholder shown in a preview box while no image is selected for it.
  /// </summary>
  private Image _noimage = ResourceWizard.PreviewImage;
  private string _dataFilename = "";
  private List<string> _serialSequence = new List<string>();
  private BarcodeType _serialBarcodeType = BarcodeType.Code39;
  /// <summary>
  /// Chooses the sample icons and whether images can be added. Most checks compare the exact type,
  /// but the one-cell check looks only at the direct base type.
  /// </summary>
  private Type _labelType = typeof(GeneralLabel);

  //
  // Properties
  //

  public int HelpTopicID
  { get { return 1012; } }

  //
  // public functions
  //

  public TDictionary GetPageProperties()
  {

   // reset dictionary
   _values.Clear();

   // set the leader 
   _values.Add("GraphicLeaderFile", (_leader != null) ? _leader.FileName : "" );

   // set the trailer
   _values.Add("GraphicTrailerFile", (_trailer != null) ? _trailer.FileName : "");

   // can only have one of these two keys.
   if (_dataFilename != "")
   {
    // A non-empty data file name wins, and the serial keys are then left out even if the sequence
    // has items.
    _values.Add("ImportDataFile", _dataFilename);

   }
   else if (_serialSequence.Count > 0)
   {
    // The barcode type is written only together with a non-empty sequence.
    _values.Add("SerialSequence", _serialSequence);
    _values.Add("SerialSequenceBarcodeType", _serialBarcodeType);
   }

   // Each call returns the same dictionary instance and clears it first, so a caller that kept an
   // earlier result sees its contents replaced.
   return _values;
  }

  public void SetPageProperties(TDictionary values)
  {
   // The caller's dictionary becomes the working one, so the next GetPageProperties clears and
   // refills that same object.
   _values = values;
  }

  public bool ValidateProperties()
  {

   return true;
  }

  public void SerializeProperties()
  {

  } // SerializeProperties()

  //
  // Constructor
  //

  public WizardItem_GraphicsPage(Type labelType)
  {
   // Must run first, because the following calls set images and text on controls that it creates.
   InitializeComponent();

   _labelType = labelType;
   SetIconImages();

   // Both previews start with the placeholder. Both fields are still null, so UpdateButtons shows
   // the Add text and disables both delete buttons.
   SetNoImage(leaderPreview);
   SetNoImage(trailerPreview);
   UpdateButtons();

   // Only a type whose direct base is OneCellLabel matches here; a type two levels below it does
   // not. Flag labels are matched exactly, and the sample-picture handlers use the same test.
   if (_labelType.BaseType == typeof(OneCellLabel) || _labelType == typeof(FlagLabel))
   {
    leaderPreview.Enabled = false;
    trailerPreview.Enabled = false;
    addLeaderButton.Enabled = false;
    addTrailerButton.Enabled = false;
   }

   UpdateImportButton();
  }

  public Type LabelType
  {
   get
   {
    return _labelType;
   }
   // Setting the type swaps the sample icons but does not redo the enabling done in the
   // constructor.
   set
   {
    _labelType = value;
    SetIconImages();
   }
  }

  /// <summary>
  /// Each matching branch overwrites both icons. A type with no branch keeps the icons already
  /// shown, for example the designer's general-label pair.
  /// </summary>
  private void SetIconImages()
  {
   if (_labelType == typeof(PatchPanelLabel))
   {
    pictureLeader.Image = (Image)ResourceWizard.PPanel_Graphic_Left;
    pictureTrailer.Image = (Image)ResourceWizard.PPanel_Graphic_Right;
   }

   if (_labelType == typeof(ModuleLabel))
   {
    pictureLeader.Image = (Image)ResourceWizard.Module_Graphic_Left;
    pictureTrailer.Image = (Image)ResourceWizard.Module_Graphic_Right;
   }
   if (_labelType == typeof(GeneralLabel) || _labelType == typeof(FixedLabel))
   {
    pictureLeader.Image = (Image)ResourceWizard.General_Graphic_Left;
    pictureTrailer.Image = (Image)ResourceWizard.General_Graphic_Right;
   }
   if (_labelType == typeof(VerticalLabel))
   {
    pictureLeader.Image = (Image)ResourceWizard.Vertical_Graphic_Left;
    pictureTrailer.Image = (Image)ResourceWizard.Vertical_Graphic_Right;
   }
   if (_labelType == typeof(FlagLabel))
   {
    pictureLeader.Image = (Image)ResourceWizard.Flag_Graphic_Left;
    pictureTrailer.Image = (Image)ResourceWizard.Flag_Graphic_Right;
   }
   if (_labelType == typeof(WrapVerticalLabel))
   {
    pictureLeader.Image = (Image)ResourceWizard.Vertical_Wrap_Graphic_Left;
    pictureTrailer.Image = (Image)ResourceWizard.Vertical_Wrap_Graphic_Right;
   }
   if (_labelType == typeof(WrapHorizontalLabel))
   {
    pictureLeader.Image = (Image)ResourceWizard.Horizontal_Wrap_Graphic_Left;
    pictureTrailer.Image = (Image)ResourceWizard.Horizontal_Wrap_Graphic_Right;
   }
   if (_labelType == typeof(SelfLaminatedLabel))
   {
    pictureLeader.Image = (Image)ResourceWizard.SelfLam_Graphic_Left;
    pictureTrailer.Image = (Image)ResourceWizard.SelfLam_Graphic_Right;
   }

   if (_labelType == typeof(TerminalBlockLabel))
   {
    pictureLeader.Image = (Image)ResourceWizard.Terminal_Block_Graphic_Left;
    pictureTrailer.Image = (Image)ResourceWizard.Terminal_Block_Graphic_Right;
   }
  }

  private string GetImageFile()
  {
   // create a standared dialog
   OpenFileDialog dialog = new OpenFileDialog();
   dialog.Filter = Strings.sWizardGraphicPage_ImagesFilter;
   dialog.CheckFileExists = true;
   dialog.Multiselect = false;

   // Show the dialog
   if (dialog.ShowDialog() == DialogResult.OK)
   {
    return dialog.FileName;
   }

   // An empty string stands for a cancelled dialog, and GetImage tests for it.
   return "";
  }

  private string GetImportDataFile()
  {
    // create a standared dialog
    OpenFileDialog dialog = new OpenFileDialog();
    dialog.Filter = Strings.sWizardDataSourcePage_DataFilesFilter;
    dialog.CheckFileExists = true;
    dialog.Multiselect = false;

    // Show the dialog
    if (dialog.ShowDialog() == DialogResult.OK)
    {
     return dialog.FileName;
    }

    return "";
  }

  /// <summary>
  /// Returns null on cancel or on an unreadable file, so in both cases the callers keep their
  /// previous image.
  /// </summary>
  private NamedImage GetImage()
  {
   string filename = GetImageFile();
   if (filename != "")
   {
    // Image.FromFile keeps the file open for as long as the image lives. A file that is not a
    // readable image is reported, and then treated like a cancelled dialog.
    try
    {
     return new NamedImage(Image.FromFile(filename), filename);
    }
    catch (Exception)
    {
     DYMO.Controls.MessageBoxHelper.ShowError(Strings.sDamagedImageFile);
    }
   }
   return null;
  }

  private void SetNoImage(PictureBox ctrlPreview)
  {
   ctrlPreview.Image = _noimage;
   ctrlPreview.SizeMode = PictureBoxSizeMode.CenterImage;
  }

  /// <summary>
  /// The image is zoomed to fit only when it exceeds the box in either direction. A 200×100 image
  /// in a 150×150 box is wider than the box, so it is zoomed with its aspect kept; a 100×50 image
  /// is centered at its own size.
  /// </summary>
  private void SetThumbnailImage(PictureBox ctrlPreview, Image image)
  {
   ctrlPreview.Image = image;
   if (ctrlPreview.Width < image.Width || ctrlPreview.Height < image.Height)
    ctrlPreview.SizeMode = PictureBoxSizeMode.Zoom;
   else 
    ctrlPreview.SizeMode = PictureBoxSizeMode.CenterImage;
  }

  /// <summary>
  /// Select gives focus to an empty slot's Add button. When both slots are empty, the trailer
  /// button is selected last and keeps the focus.
  /// </summary>
  private void UpdateButtons()
  {
   if (_leader != null)
   {
    addLeaderButton.Text = Strings.sWizardGraphicPage_ButtonChange;
    deleteLeaderButton.Enabled = true;
   }
   else
   {
    addLeaderButton.Text = Strings.sWizardGraphicPage_ButtonAdd;
    deleteLeaderButton.Enabled = false;

    // Select this button so that user can press Enter to add image
    addLeaderButton.Select();

   }

   if (_trailer != null)
   {
    addTrailerButton.Text = Strings.sWizardGraphicPage_ButtonChange;
    deleteTrailerButton.Enabled = true;
   }
   else
   {
    addTrailerButton.Text = Strings.sWizardGraphicPage_ButtonAdd;
    deleteTrailerButton.Enabled = false;
    
    // Select this button so that user can press Enter to add image
    addTrailerButton.Select();

   }
  }

  private void UpdateImportButton()
  {
   
  }

  private void importButton_Click(object sender, EventArgs e)
  {
  }

  /// <summary>
  /// If GetImage returns null, nothing changes and the old image and thumbnail stay.
  /// </summary>
  private void leaderPreview_Click(object sender, EventArgs e)
  {
   NamedImage image = null;
   if ((image = GetImage()) != null)
   {
    _leader = image;
    SetThumbnailImage(leaderPreview, _leader.Image);
    UpdateButtons();
   }
  }

  private void trailerPreview_Click(object sender, EventArgs e)
  {
   NamedImage image = null;
   if ((image = GetImage()) != null)
   {
    _trailer = image;
    SetThumbnailImage(trailerPreview, _trailer.Image);
    UpdateButtons();
   }
  }

  /// <summary>
  /// The check is repeated here because the constructor disables the previews and add buttons but
  /// leaves the sample pictures enabled.
  /// </summary>
  private void pictureLeader_Click(object sender, EventArgs e)
  {

   // if this is a one cell label, then ignore the image since it is an example and not
   // an actually usable thing.
   if (_labelType.BaseType == typeof(OneCellLabel) || _labelType == typeof(FlagLabel))
    return;

   leaderPreview_Click(sender, e);
  }

  private void pictureTrailer_Click(object sender, EventArgs e)
  {
   // if this is a one cell label, then ignore the image since it is an example and not
   // an actually usable thing.
   if (_labelType.BaseType == typeof(OneCellLabel) || _labelType == typeof(FlagLabel))
    return;

   trailerPreview_Click(sender, e);
  }

  /// <summary>
  /// The same button serves as Add and Change, and both reopen the picker through the preview
  /// handler.
  /// </summary>
  private void addLeaderButton_Click(object sender, EventArgs e)
  {
   leaderPreview_Click(sender, e);
  }

  private void addTrailerButton_Click(object sender, EventArgs e)
  {
   trailerPreview_Click(sender, e);
  }

  /// <summary>
  /// With the field cleared, GetPageProperties reports an empty leader file name.
  /// </summary>
  private void deleteLeaderButton_Click(object sender, EventArgs e)
  {
   _leader = null;
   SetNoImage(leaderPreview);
   UpdateButtons();
  }

  private void deleteTrailerButton_Click(object sender, EventArgs e)
  {
   _trailer = null;
   SetNoImage(trailerPreview);
   UpdateButtons();
  }

  /// <summary>
  /// Only the radio button that became checked continues, so one switch between two buttons causes
  /// a single update.
  /// </summary>
  private void rbImportData_CheckedChanged(object sender, EventArgs e)
  {
   RadioButton rb = (RadioButton)sender;
   if (!rb.Checked)
    return;

   UpdateImportButton();
  }

  private void rbSerialize_CheckedChanged(object sender, EventArgs e)
  {
   RadioButton rb = (RadioButton)sender;
   if (!rb.Checked)
    return;

   UpdateImportButton();
  }
 }

 /// <summary>
 /// Pairs a loaded image with the path it came from; the page shows the image and reports the path.
 /// </summary>
 internal class NamedImage
 {
  private Image _image;
  private string _fileName;

  public Image Image
  {
   get { return _image; }
   set { _image = value; }
  }
  public string FileName
  {
   get { return _fileName; }
   set { _fileName = value; }
  }
  public NamedImage(Image image, string fileName)
  {
   Image = image;
   FileName = fileName;
  }
 }
}
