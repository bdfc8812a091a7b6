/*
 * Declares the widgets and state of the alloy-database control. The widgets include a main tree
 * with its pop-up menu and image lists, and tab pages that use grids and browsers for composition,
 * sources, designations, marking and properties. There is also a mask panel and a search panel of
 * conditions. Alongside them sit references to the server, the middle-man, the periodic table and
 * the parser, plus flags and counters for edit, mask, search and unsaved-change state. All
 * are instance fields of one partial class, so every handler in the class reads and writes the
 * same state. DisposeComponents releases the shared component container when one exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AtomNET;


namespace NET_AlloyBase
{
  public partial class MyUserControl : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.TabControl  tabControlProperties;
    private System.Windows.Forms.TabPage  tabPageChemical;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutPanelChemistry;
    private System.Windows.Forms.DataGridView  dataGridElements;
    private System.Windows.Forms.Panel  panelElementsManipulation;
    private System.Windows.Forms.CheckBox  checkBoxShowAutoAddLine;
    private System.Windows.Forms.Button  buttonAddElement;
    private System.Windows.Forms.Button  buttonRemoveElement;
    /// <summary>
    /// A Windows Forms Timer raises Tick on the UI thread, so its handler may touch the tree and
    /// other controls directly, and it ticks only while Enabled is true.
    /// </summary>
    private System.Windows.Forms.Timer  timerMaskApply;
    private System.Windows.Forms.TabPage  tabPageOther;
    private System.Windows.Forms.TabPage  tabPageDesignations;
    /// <summary>
    /// WebBrowser renders HTML, so whatever fills the properties, designations and marking pages
    /// must be built as markup rather than put into editable cells.
    /// </summary>
    private System.Windows.Forms.WebBrowser  webBrowserProperties;
    private System.Windows.Forms.Button  buttonEditMode;
    private System.Windows.Forms.WebBrowser  webBrowserDesignations;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutPanelAlloy;
    private System.Windows.Forms.Label  label13;
    private System.Windows.Forms.Label  label11;
    private System.Windows.Forms.TextBox  textBoxAlloyComment;
    private System.Windows.Forms.TextBox  textBoxAlloyName;
    private System.Windows.Forms.Panel  panelDetails;
    private System.Windows.Forms.Panel  panelDetailsAlloy;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutPanelDetailsAlloy;
    private System.Windows.Forms.Label  labelAlloyDateChanged;
    private System.Windows.Forms.Label  label20;
    private System.Windows.Forms.Label  label21;
    private System.Windows.Forms.Label  labelAlloyDateAdded;
    private System.Windows.Forms.Label  label23;
    private System.Windows.Forms.TextBox  textBoxAlloyReplacer;
    private System.Windows.Forms.Panel  panelDetailsFolder;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutPanelDetailsFolder;
    private System.Windows.Forms.Label  label24;
    private System.Windows.Forms.Label  label27;
    private System.Windows.Forms.Label  labelFolderDateAdded;
    private System.Windows.Forms.Label  labelFolderDateChanged;
    private System.Windows.Forms.LinkLabel  linkLabelDetails;
    private System.Windows.Forms.TabControl  tabControlMain;
    private System.Windows.Forms.TabPage  tabPageProperties;
    private System.Windows.Forms.TabPage  tabPageSearch;
    /// <summary>
    /// A TreeNode can belong to only one TreeView at a time, so a node taken from this tree must be
    /// removed before it is added anywhere else, or the add throws.
    /// </summary>
    private System.Windows.Forms.TreeView  MainTree;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutPanelProperties;
    private System.Windows.Forms.Button  buttonDuplicate;
    private System.Windows.Forms.TabPage  tabPageMarking;
    private System.Windows.Forms.CheckBox  checkBoxConditionSource;
    private System.Windows.Forms.CheckBox  checkBoxConditionReplacerContains;
    private System.Windows.Forms.CheckBox  checkBoxConditionNameFreeFrom;
    private System.Windows.Forms.CheckBox  checkBoxConditionNameContains;
    private System.Windows.Forms.CheckBox  checkBoxConditionHasComment;
    private System.Windows.Forms.CheckBox  checkBoxSearchInFound;
    private System.Windows.Forms.TextBox  textBoxConditionReplacerContains;
    private System.Windows.Forms.TextBox  textBoxConditionNameFreeFrom;
    private System.Windows.Forms.TextBox  textBoxConditionNameContains;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutSearch;
    private System.Windows.Forms.Button  buttonSearch;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSearchElem;
    private System.Windows.Forms.Panel panelSearchElementsManipulation;
    private System.Windows.Forms.Button buttonSearchRemoveElement;
    private System.Windows.Forms.DataGridView dataGridSearchElements;
    private System.Windows.Forms.CheckBox  checkBoxConditionCommentContains;
    private System.Windows.Forms.CheckBox  checkBoxConditionHasNoComment;
    private System.Windows.Forms.Panel  panelMaskAndSearch;
    private System.Windows.Forms.Panel  panelSearch;
    private System.Windows.Forms.CheckBox  checkBoxShowSearchResults;
    private System.Windows.Forms.Panel  panelMask;
    private System.Windows.Forms.TextBox  textBoxMask;
    private System.Windows.Forms.CheckBox  checkBoxUseMask;
    private System.Windows.Forms.CheckBox  checkBoxAddToFound;
    private DataGridView  dataGridViewSources;
    private TabPage  tabPageSources;
    private TableLayoutPanel  tableLayoutPanelSources;
    private Panel  panelSourcesManipulation;
    private Button  buttonSourceAdd;
    private Button  buttonSourceDelete;
    private System.Windows.Forms.ToolStripMenuItem  MainTreePopUpItem_Duplicate;
    private System.Windows.Forms.TabPage  tabPageAllSources;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutPanel1;
    private System.Windows.Forms.Panel  panelSourceListManipulation;
    private System.Windows.Forms.Button  buttonCreateNewSource;
    private System.Windows.Forms.Button  buttonDeleteSource;
    private System.Windows.Forms.DataGridView  dataGridViewSourceList;
    private System.Windows.Forms.DataGridViewTextBoxColumn  dataGridViewTextBoxColumn3;
    private System.Windows.Forms.ComboBox  comboBoxSourceLink;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutPanel2;
    private System.Windows.Forms.GroupBox  groupBoxSearch;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutPanel3;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSource;
    private System.Windows.Forms.TextBox  textBoxConditionCommentContains;
    private System.Windows.Forms.ComboBox  comboBoxConditionSource;
    private System.Windows.Forms.WebBrowser  webBrowserMarking;
    private System.Windows.Forms.Label  label4;
    private System.Windows.Forms.TextBox  textBoxAlloyDocument;
    private System.Windows.Forms.TextBox  textBoxAlloyPath;
    private System.Windows.Forms.Label  label6;
    /// <summary>
    /// Each ToolTip keeps its own text per control and its own delay settings, so tips for tree
    /// nodes and tips for buttons are configured independently.
    /// </summary>
    private System.Windows.Forms.ToolTip  NodesToolTip;
    private System.Windows.Forms.CheckBox  checkBoxConditionDocumentContains;
    private System.Windows.Forms.CheckBox  checkBoxConditionSourceNotThis;
    private System.Windows.Forms.CheckBox  checkBoxConditionSourceOnly;
    private System.Windows.Forms.TextBox  textBoxConditionDocumentContains;
    private System.Windows.Forms.Button  buttonConditionsReset;
    private System.Windows.Forms.TableLayoutPanel  MainLayoutPanel;
    private System.Windows.Forms.Panel  panelDesc;
    private System.Windows.Forms.Panel  panelDescFolder;
    /// <summary>
    /// TreeView, TabControl and buttons pick images from an ImageList by index or key, so
    /// reordering images changes which icon an index shows.
    /// </summary>
    private System.Windows.Forms.ImageList  TreeImageList;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutPanelFolder;
    private System.Windows.Forms.Label  label7;
    private System.Windows.Forms.Label  label3;
    private System.Windows.Forms.TextBox  textBoxFolderComment;
    private System.Windows.Forms.Panel  panelDescAlloy;
    private System.Windows.Forms.TextBox  textBoxFolderName;
    private System.Windows.Forms.Panel  panelWithButtons;
    private System.Windows.Forms.Button  buttonAddAlloy;
    private System.Windows.Forms.Button  buttonDelete;
    private System.Windows.Forms.Button  buttonAddFolder;
    private System.Windows.Forms.ImageList  PanelImageList;
    /// <summary>
    /// The context menu's items are separate fields, so a handler can enable, disable or hide each
    /// one before the menu opens.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip  MainTreePopUp;
    private System.Windows.Forms.ToolStripMenuItem  MainTreePopUpItem_CreateFolder;
    private System.Windows.Forms.ToolStripMenuItem  MainTreePopUpItem_CreateAlloy;
    private System.Windows.Forms.ToolStripSeparator  toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem  MainTreePopUpItem_Delete;
    private System.Windows.Forms.ToolStripMenuItem  MainTreePopUpItem_Rename;
    private System.Windows.Forms.ToolStripMenuItem  MainTreePopUpItem_Cancel;
    private System.Windows.Forms.Button  buttonMoveUp;
    private System.Windows.Forms.Button  buttonMoveDown;
    private System.Windows.Forms.Panel  panelTree;
    private System.Windows.Forms.Label  labelNothingFound;
    private System.Windows.Forms.Label  labelMaskResultsCount;
    private System.Windows.Forms.ImageList  TabsImageList;
    private System.Windows.Forms.Panel  panelProperties;
    private System.Windows.Forms.Panel  panelInfoLabel;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutPanel4;
    private System.Windows.Forms.Label  labelInfoText;
    private System.Windows.Forms.ToolTip  ButtonsToolTip;
    private System.Windows.Forms.Button  buttonSave;
    /// <summary>
    /// A DataGridViewComboBoxColumn cell whose value is not among its items raises the grid's
    /// DataError event, so element values written into this column must match the list exactly.
    /// </summary>
    private System.Windows.Forms.DataGridViewComboBoxColumn  ColumnElem;
    private System.Windows.Forms.DataGridViewTextBoxColumn  Column2;
    private System.Windows.Forms.DataGridViewTextBoxColumn  Column3;
    private System.Windows.Forms.DataGridViewTextBoxColumn  Column6;
    private System.Windows.Forms.Label  label8;
    /// <summary>
    /// A check box cell's new state stays in edit mode until the cell loses focus or CommitEdit is
    /// called, so code reacting to a tick must commit first to read the new value.
    /// </summary>
    private System.Windows.Forms.DataGridViewCheckBoxColumn  ColumnSearchEnabledCheck;
    private System.Windows.Forms.DataGridViewComboBoxColumn  ColumnSearchElem;
    private System.Windows.Forms.DataGridViewComboBoxColumn  Column7;
    private System.Windows.Forms.DataGridViewTextBoxColumn  dataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn  dataGridViewTextBoxColumn2;
    private System.Windows.Forms.TableLayoutPanel  tableLayoutPanelSearch_Chemy;
    /// <summary>
    /// Holds components that are disposed together, and it is the only thing DisposeComponents
    /// releases.
    /// </summary>
    private System.ComponentModel.IContainer  components;

    /// <summary>
    /// Public, so code outside the control can set or replace the middle-man reference after
    /// construction.
    /// </summary>
    public AtomNET.MiddleMan  m_pMiddleMan;
    /// <summary>
    /// A NumberFormatInfo fixes decimal and group separators for any parse or format call it is
    /// passed to, independent of the current culture.
    /// </summary>
    private System.Globalization.NumberFormatInfo  m_NumberProvider;
    public string  sExePath;
    /// <summary>
    /// Public like the middle-man, so the server instance can be supplied from outside the control.
    /// </summary>
    public AlloyBaseServer  m_pAlloyBaseServer;
    private AtomNET.PeriodicTable  m_PeriodicTable;
    /// <summary>
    /// Public like the middle-man, so the parser holding the alloy database can be supplied from
    /// outside the control.
    /// </summary>
    public ParserXML  m_pParserXML;

    //Для программной коррекции концовок заголовков
    private string  sOriginalWindowTitle;

    /// <summary>
    /// Starts at zero until assigned.
    /// </summary>
    private int  m_nSteelsTotal;
    /// <summary>
    /// These three change flags start false, so a fresh control reports no pending changes until
    /// code sets them.
    /// </summary>
    private bool m_bFlagChangesDone;
    private bool m_bElementCellChanged;
    private bool m_bSourceCellChanged;

    /// <summary>
    /// Edit, details, mask and search flags all start false; the search result count starts at
    /// zero.
    /// </summary>
    private bool m_bEditEnabled;
    private bool m_bShowDatails;
    private bool m_bMaskIsActive;
    private bool m_bSearchIsActive;
    private int m_nSearchResults;
    private bool m_bSetNewIDs;
    /// <summary>
    /// Null until assigned, together with the node reference below it.
    /// </summary>
    private string m_sSelectOnLoadOwnXPath;
    private System.Windows.Forms.TreeNode m_pTreeNodeToSelect;

    //Поля для "Назначения"
    private string m_sDesignationsSeparator;
    private string m_sDesignationsHeader;
    private string m_sDesignationsFooter;

    //Поля для "Свойства"
    private string m_sPropertiesSeparator;
    private string m_sPropertiesHeader;
    private string m_sPropertiesFooter;

    /// <summary>
    /// Both arrays are null until assigned, so indexing either before then throws
    /// NullReferenceException.
    /// </summary>
    private string[] m_OtherElements_Eng;
    private string[] m_OtherElements_Rus;

    /// <summary>
    /// Releases only the component container, not the fields holding the server, middle-man,
    /// periodic table or parser.
    /// </summary>
    private void DisposeComponents()
    {
      // Skips disposal when no container was ever assigned. Disposing the container also disposes
      // every component that was added to it.
      if (components != null)
      {
        components.Dispose();
      }
    }
  }
}
