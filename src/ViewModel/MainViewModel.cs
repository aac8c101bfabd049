/*
 * Drives the main window of a network diagram editor by building the ribbon tabs, device
 * toolboxes, filter boxes, report groups, recent and sample file lists, and the collection of
 * diagram documents that the view binds to. The constructor runs these steps in a fixed order,
 * because ribbon buttons take command objects that must already exist, and each new document reads
 * the link-type gallery that the ribbon creates. Creating, opening and closing projects all go
 * through SaveConfirm, which counts any undo or redo entry in any document as an unsaved change.
 * They also share the current path, file name and state held in ApplicationManager. The one
 * instance is kept in a static field so other code can reach it through Instance.
 */
namespace NetworkDesignTool.ViewModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.Diagrams;
    using Telerik.Windows.Controls.Diagrams.Extensions;
    using Telerik.Windows.Controls.Diagrams.Primitives;
    using Telerik.Windows.Diagrams.Core;
    using NetworkDesignTool.Common;
    using NetworkDesignTool.Model;
    using NetworkDesignTool.View;
    using NetworkDesignTool.Lang;
    using NetworkDesignTool.Common.DataType;
    using NetworkDesignTool.Common.Pattern;

    /// <summary>
    /// Each property here that has a written-out setter compares the new value with the stored one
    /// and calls OnPropertyChanged only when they differ, so assigning the same value again raises
    /// nothing.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Pack URI pattern for images stored in this assembly's View/Images folder; GetPath puts a
        /// relative name such as "menu/save.png" into the {0} slot.
        /// </summary>
        private const string format = @"/NetworkDesignTool;component/View/Images/{0}";

        /// <summary>
        /// Filter string shared by the open and save dialogs: the text before the bar is what the
        /// user sees, and the pattern after it limits the list to .sndt project files.
        /// </summary>
        private static readonly string FILE_FILTER = "dalbeRex NW Design Tool Project File | *.sndt";
        /// <summary>
        /// Used as the title of both open dialogs and also of the save dialog in SaveToNewFile.
        /// </summary>
        private static string OPENDIALOG_TITLE = "Select a dalbeRex NW Design Tool Project File";
        /// <summary>
        /// Kept for the whole session, so the options dialog shows the last confirmed choice;
        /// Options puts the earlier language back when the dialog is cancelled.
        /// </summary>
        private OptionsViewModel options;

        /// <summary>
        /// Toggle buttons of the View tab, stored so the Is...WindowHidden setters can keep each
        /// one checked exactly while its pane is shown.
        /// </summary>
        private ToggleButtonViewModel toggleButtonToolbox;
        private ToggleButtonViewModel toggleButtonFilterbox;
        private ToggleButtonViewModel toggleButtonProductInfo;
        private ToggleButtonViewModel toggleButtonProperties;
        private ToggleButtonViewModel toggleButtonReport;
        
        private static readonly string applicationName = "dalbeRex NW Design Tool";
        private static readonly string applicationVersion = "1.1.0";
        /// <summary>
        /// Version stamped into every saved project through CreateDiagramFile; applicationVersion
        /// above only feeds the AppName text.
        /// </summary>
        private static readonly string fileVersion = "1.1.0";
        private DateTime buildDate = new DateTime(2013, 8, 30);

        /// <summary>
        /// Backing value of Title; the Title setter also turns null into this same text.
        /// </summary>
        private string titleName = "New Document";
        
        /// <summary>
        /// Radio buttons of the Tools group, kept so each Select...Tool method can check the button
        /// that matches the tool it sets.
        /// </summary>
        private RadioButtonViewModel selectPointerButton;
        private RadioButtonViewModel selectConnectionButton;
        private RadioButtonViewModel selectPanButton;
        private RadioButtonViewModel selectTextButton;
        /// <summary>
        /// Docking control of the main window, public and static so it can be assigned from
        /// outside; ResetLayout loads into it and needs it set first.
        /// </summary>
        public static RadDocking layoutdocking;
        private TabViewModel selectedTab;
        private ObservableCollection<TabViewModel> tabs;
        private ObservableCollection<ButtonViewModel> quickAccessItems;
        private ToolboxViewModel selectedToolboxItem;
        private ObservableCollection<ToolboxViewModel> toolboxs;

        private DocumentViewModel selectedDocument;
        /// <summary>
        /// Pages of the current project, in display order; saving writes one page per entry in this
        /// same order.
        /// </summary>
        private ObservableCollection<DocumentViewModel> documents;

        private FilterToolboxViewModel selectedFilterToolboxItem;
        private ObservableCollection<FilterToolboxViewModel> filterToolboxs;
        /// <summary>
        /// Backing value of SelectedToolboxItemViewModel, whose setter also copies the item's
        /// product information into ItemInfo.
        /// </summary>
        private ToolboxItemViewModel selectedToolboxItemViewModel;
        private ObservableCollection<ReportGroupViewModel> reports;
        private ReportGroupViewModel selectedReportContent;

        /// <summary>
        /// Connection-type gallery created by GetConnectionGroup; its Items order fixes the indices
        /// used by linkTypeSelectedIndex.
        /// </summary>
        private GalleryViewModel linkTypes;
        /// <summary>
        /// Index into linkTypes.Items that AddDocument applies to each new page; 0 is the first
        /// entry, "10Mbps", until UpdateDiagramLinkTypeInDocuments stores another index.
        /// </summary>
        private int linkTypeSelectedIndex = 0;

        /// <summary>
        /// Product information shown in the info pane, set from toolbox selections and from
        /// UpdateItemInfo.
        /// </summary>
        private BaseItemInfo itemInfo;
        private bool isItemInfoSelected;
        private bool isPropertyInfoSelected;
        private bool isDiagramSelected;
        private bool isReportSelected;

        /// <summary>
        /// These flags stay false until the constructor ends, so GetWindowGroup creates every
        /// window toggle checked.
        /// </summary>
        private bool isToolboxWindowHidden;
        private bool isFilterboxWindowHidden;
        private bool isProductInfoWindowHidden;
        private bool isPropertiesWindowHidden;
        private bool isReportWindowHidden;

        /// <summary>
        /// In-memory lists filled at startup from the stored recent documents; UpdateRecentFileInfo
        /// moves each newly used file and folder to the front.
        /// </summary>
        private ObservableCollection<RecentDataItem> recentFiles;
        private ObservableCollection<RecentDataItem> recentDirs;
        private RecentDataItem selectedRecentFile;
        private RecentDataItem selectedRecentDir;

        private ObservableCollection<SampleDataItem> sampleFiles;
        private SampleDataItem selectedSampleFile;

        /// <summary>
        /// Set near the end of the constructor and returned by Instance; until then Instance is
        /// null.
        /// </summary>
        private static MainViewModel instance = null;
        #endregion

        #region Constructors

        public MainViewModel()
        {
            // Stays null on a plain start, which leaves the single empty document open.
            string openPath = null;

            if (App.mArgs != null)
            {
                // The first command-line argument is taken as a project path and opened only after
                // the rest of the window state is built.
                openPath = App.mArgs[0];
            }
            // Commands must exist before GenerateMenuTabs runs, because ribbon buttons receive
            // SaveCommand, HelpCommand and the tool commands as values at build time; a command
            // assigned later would not reach those buttons.
            this.InitCommands();
            // DataManager is initialised before GenerateToolbox, which reads its repositories and
            // GetDB results.
            Singleton<DataManager>.Instance.Initialize();

            // Keeps Title and the mode check in step with the shared state from now on; see
            // OnApplicationStateChanged.
            ApplicationManager.ApplicationStateChanged += this.OnApplicationStateChanged;
            this.options = new OptionsViewModel();
            // The pane header properties are auto-properties with no change notification, so their
            // text is filled here, once.
            this.InitializePaneHeader();

            // Must come before GenerateDocument: AddDocument indexes linkTypes.Items, which
            // GetConnectionGroup creates here. The window toggle buttons that the
            // Is...WindowHidden setters use are also created here.
            this.GenerateMenuTabs();
            // Fills the toolbox and filter-box collections that are read a few lines below.
            this.GenerateToolbox();
            this.GenerateDocument();


            // The first entry of each collection is selected: the Home tab, the only document, and
            // the IP camera toolbox.
            this.SelectedTab = this.Tabs[0];
            this.SelectedDocument = this.Documents[0];
            this.SelectedToolboxItem = this.Toolboxs[0];
            // Assigned through the field, so no SelectedFilterToolboxItem change notification is
            // raised here.
            this.selectedFilterToolboxItem = this.filterToolboxs[0];

            // Starts with the product information pane and the diagram view selected rather than
            // the properties pane and the report.
            this.IsItemInfoSelected = true;
            this.IsPropertyInfoSelected = false;
            this.IsDiagramSelected = true;
            this.IsReportSelected = false;

            // Reports are built after the documents; entry 0 is the diagram report group.
            this.GenerateReports();
            this.SelectedReportContent = this.Reports[0];

            if (this.linkTypes != null)
            {
                // Index 1 is the "100Mbps" entry in the order GetConnectionGroup adds them. The
                // first document was created with index 0, the value linkTypeSelectedIndex still
                // holds.
                this.linkTypes.SelectedIndex = 1;
            }

            // Only the backing fields are assigned, so neither change notifications nor toggle
            // button updates happen; the fields are already false and the toggles were created
            // checked.
            this.isToolboxWindowHidden = false;
            this.isFilterboxWindowHidden = false;
            this.isProductInfoWindowHidden = false;
            this.isPropertiesWindowHidden = false;
            this.isReportWindowHidden = false;

            // Matches the pointer radio button that GetToolsGroup creates already checked; at this
            // point it reaches the single document.
            this.UpdateDiagramPointer(MouseTool.PointerTool);
            instance = this;

            // The recent lists must exist before OpenFileStartup, because its UpdateRecentFileInfo
            // call inserts into them.
            GenerateRecentFileItems();
            GenerateSampleFileItems();

            if (openPath != null)
            {
                // Goes through OpenFileStartup, so a missing path shows an alert instead of
                // throwing, and the file is added to the recent lists.
                OpenFileStartup(openPath, true);
            }
        }

        #endregion


        #region Commands

        /// <summary>
        /// Every command property has a private setter and is assigned once, in InitCommands.
        /// </summary>
        public DelegateCommand NewCommand { get; private set; }
        public DelegateCommand OptionsCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand SaveAsCommand { get; private set; }
        public DelegateCommand HelpCommand { get; private set; }
        public DelegateCommand OpenCommand { get; private set; }
        public DelegateCommand ExitCommand { get; private set; }
        public DelegateCommand DiagramExportHtmlCommand { get; private set; }
        public DelegateCommand DiagramPrintCommand { get; private set; }
        public DelegateCommand SelectConnectionToolCommand { get; private set; }
        public DelegateCommand SelectPanToolCommand { get; private set; }
        public DelegateCommand SelectPointerToolCommand { get; private set; }
        public DelegateCommand SelectTextToolCommand { get; private set; }
        public DelegateCommand ReportExportCommand { get; private set; }

        /// <summary>
        /// Commands built with only an execute delegate get no can-execute delegate here; the ones
        /// built with two lambdas re-check their Can method when asked.
        /// </summary>
        private void InitCommands()
        {
            // Save's CanSave answer changes with the application state, so LoadFile and
            // OpenFileSample call InvalidateCanExecute after changing that state.
            this.SaveCommand = new DelegateCommand((param) =>
            {
                Save();
            },
                
                param => this.CanSave());
            this.SaveAsCommand = new DelegateCommand((param) =>
            {
                SaveAs();
            },
            param => this.CanSaveAs());
            this.OpenCommand = new DelegateCommand(this.OpenFileDialog);
            this.NewCommand = new DelegateCommand((param) =>
            {
                NewDocument();
            },
            param => this.CanNewDocument());
            this.OptionsCommand = new DelegateCommand(this.Options);
            this.ExitCommand = new DelegateCommand((param) =>
            {
                Exit();
            },
            param => this.CanExit());
            // Both lambdas read SelectedDocument.Source.DiagramView when they run, so they act on
            // whichever page is selected at that moment.
            this.DiagramExportHtmlCommand = new DelegateCommand((param) =>
            {
                DiagramExportHtml(this.SelectedDocument.Source.DiagramView);
            },
            param => this.CanDiagramExportHtml(this.SelectedDocument.Source.DiagramView));
            this.DiagramPrintCommand = new DelegateCommand((param) =>
            {
                DiagramPrint();
            },
            param => this.CanDiagramPrint());
            this.HelpCommand = new DelegateCommand(ShowHelp);
            // The tool commands ignore their parameter; each one checks its radio button and
            // passes its tool to every open document.
            this.SelectConnectionToolCommand = new DelegateCommand((param) =>
            {
                SelectConnectionTool();

            });

            this.SelectPointerToolCommand = new DelegateCommand((param) =>
            {
                SelectPointerTool();
            });

            this.SelectPanToolCommand = new DelegateCommand((param) =>
            {
                SelectPanTool();
            });

            this.SelectTextToolCommand = new DelegateCommand((param) =>
            {
                SelectTextTool();
            });
            this.ReportExportCommand = new DelegateCommand(ReportExport);
        }
        #endregion

        #region AppCommands

        void ReportExport(object obj)
        {

        }

        /// <summary>
        /// The language from before the dialog is remembered so a cancel can restore it in the
        /// options view model.
        /// </summary>
        void Options(object obj)
        {
            LocalizationInfo locInfo = this.options.SelectedLanguage;
            OptionsWindow optionWindow = new OptionsWindow();
            optionWindow.Owner = Application.Current.MainWindow;
            optionWindow.DataContext = this.options;
            optionWindow.ShowDialog();
            // A null or false result is treated as a cancel.
            bool? dialogResult = optionWindow.DialogResult;

            if (dialogResult.HasValue && dialogResult.Value)
            {
                // The new language is stored in CurrentLanguage at once, and it stays stored even
                // if the restart offered next is declined.
                Singleton<CurrentLanguage>.Instance.Language = this.options.SelectedLanguage.Language;

                // The user's answer is handled in RestartConfirmOnClosed.
                RadWindow.Confirm("You must restart the application to apply these changes.", new EventHandler<WindowClosedEventArgs>(this.RestartConfirmOnClosed));
            }
            else
            {
                this.options.SelectedLanguage = locInfo;
            }
        }
        /// <summary>
        /// Restarts only when the confirm dialog returns true and SaveConfirm allows it; cancelling
        /// the save prompt leaves the application running with the current project.
        /// </summary>
        private void RestartConfirmOnClosed(object sender, WindowClosedEventArgs e)
        {
            bool? dialogResult = e.DialogResult;

            if (dialogResult.HasValue)
            {
                if (e.DialogResult.Value == true)
                {
                    if (SaveConfirm())
                    {
                        // A new process of the same executable is started before this one shuts
                        // down.
                        Process.Start(Application.ResourceAssembly.Location);
                        Application.Current.Shutdown();
                    }
                }
            }
        }


        void ShowHelp(object obj)
        {
            // The guide is looked up in a Docs folder beside the running assembly; the
            // Korean-named file is chosen when the language is "ko", the English one otherwise.
            string location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Process proc = new Process();

            if (Singleton<CurrentLanguage>.Instance.Language == "ko")
            {
                proc.StartInfo.FileName = location + "\\Docs\\dalbeRex NW Design Tool 사용가이드.pdf";
            }
            else
            {
                proc.StartInfo.FileName = location + "\\Docs\\dalbeRex NW Design Tool UserGuide.pdf";
            }
            // With shell execute, the PDF is opened by the program the system associates with its
            // type rather than being run directly.
            proc.StartInfo.UseShellExecute = true;
            proc.Start();
        }

        private void Save()
        {
            // A null path means the project has never been written, after startup or NewDocument,
            // so the user must pick a file.
            if (ApplicationManager.OpenedFilePath == null)
            {
                SaveToNewFile();
            }
            else
            {
                SaveToCurrentFile();
            }
        }

        private bool CanSave()
        {
            // A read-only project, either a sample or a file marked read-only, can only be written
            // through SaveAs.
            if (ApplicationManager.ApplicationState == ApplicationState.ReadOnlyMode) return false;
            return true;
        }

        /// <summary>
        /// The undo history doubles as the unsaved-changes flag, so clearing it after each
        /// successful write makes IsChanged return false. Documents without a DiagramView are
        /// skipped.
        /// </summary>
        private void ClearUndoRedoStack()
        {
            foreach (DocumentViewModel document in this.Documents)
            {
                if (null != document.Source.DiagramView)
                {
                    document.Source.DiagramView.UndoRedoService.Clear();
                }
            }
        }

        /// <summary>
        /// Returns true when any document can undo or redo. Redo counts too, so making one edit and
        /// then undoing it still counts as a change, because CanRedo is then true.
        /// </summary>
        private bool IsChanged()
        {
            foreach (DocumentViewModel document in this.Documents)
            {
                if (null != document.Source.DiagramView)
                {
                    if (document.Source.DiagramView.UndoRedoService.CanRedo() ||
                        document.Source.DiagramView.UndoRedoService.CanUndo())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        private void NewDocument()
        {
            // Cancelling the save prompt leaves the current project untouched.
            if (!SaveConfirm())
            {
                return;
            }

            // Every page is removed and disposed first, so the added page sees a Count of 0 and is
            // named "New document 1".
            RemoveAllDocument();

            AddDocument(null);

            this.SelectedDocument = this.documents[0];

            // The path and name are cleared before the state is set; OnApplicationStateChanged
            // copies the null name into Title, which shows it as "New Document".
            ApplicationManager.OpenedFilePath = null;
            ApplicationManager.OpenedFileName = null;
            ApplicationManager.ApplicationState = ApplicationState.NormalMode;
        }

        private bool CanNewDocument()
        {
            return true;
        }


        private void SaveAs()
        {
            // Always asks for a file, even when the project already has a path.
            SaveToNewFile();
        }

        private bool CanSaveAs()
        {
            return true;
        }
        private void SaveToCurrentFile()
        {
            // Truncate only works on an existing file, so a file deleted since opening is created
            // again instead.
            FileMode open = File.Exists(ApplicationManager.OpenedFilePath) ? FileMode.Truncate : FileMode.Create;
            using (FileStream stream = File.Open(ApplicationManager.OpenedFilePath, open, FileAccess.Write))
            {
                XmlDocumentCreator creator = new XmlDocumentCreator();
                // A new file is stamped with fileVersion and given one page per document, with its
                // header and source, in Documents order.
                DiagramFile file = creator.CreateDiagramFile(fileVersion);

                foreach (DocumentViewModel document in this.Documents)
                {
                    file.AddPage(document.Header, document.Source);
                }
                file.Save(stream);

                // The state and the undo history change only after file.Save returns; if writing
                // throws, the project still counts as changed.
                ApplicationManager.ApplicationState = ApplicationState.NormalMode;

                ClearUndoRedoStack();
            }
        }

        private void SaveToNewFile()
        {
            // Cancelling the dialog changes nothing, so the undo history stays and the project
            // still counts as changed.
            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();
            saveDialog.Filter = FILE_FILTER;
            saveDialog.Title = OPENDIALOG_TITLE;
            var result = saveDialog.ShowDialog();
            if (result.HasValue && result.Value)
            {
                // The stream comes from the dialog for the file the user chose; it is closed when
                // the using block ends.
                using (Stream stream = saveDialog.OpenFile())
                {
                    //** 파일생성 **
                    XmlDocumentCreator creator = new XmlDocumentCreator();
                    DiagramFile file = creator.CreateDiagramFile(fileVersion);

                    foreach (DocumentViewModel document in this.Documents)
                    {
                        file.AddPage(document.Header, document.Source);
                    }
                    file.Save(stream);
                    // The chosen file becomes the current one, so later Save calls go straight to
                    // SaveToCurrentFile.
                    ApplicationManager.OpenedFilePath = saveDialog.FileName;
                    ApplicationManager.OpenedFileName = saveDialog.SafeFileName;
                    ApplicationManager.ApplicationState = ApplicationState.NormalMode;


                    UpdateRecentFileInfo(saveDialog.FileName);
                    ClearUndoRedoStack();
                }
            }
        }
        /// <summary>
        /// Returns false when the user cancels the prompt or the save dialog. No keeps the changes
        /// unsaved and returns true.
        /// When nothing has changed there is no prompt at all. Read-only projects and projects that
        /// were never saved get the "save to a new file" prompt, so SaveToCurrentFile is not
        /// reached for them.
        /// </summary>
        public bool SaveConfirm()
        {
            if (IsChanged() == false)
            {
                return true;
            }

            if (ApplicationManager.OpenedFilePath != null && ApplicationManager.ApplicationState == ApplicationState.NormalMode)
            {
                MessageBoxResult result = MessageBox.Show(Resources.Save_changes, "dalbeRex Network Design Tool", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.Cancel)
                {
                    return false;
                }
                else if (result == MessageBoxResult.Yes)
                {
                    SaveToCurrentFile();
                }
            }
            else
            {
                MessageBoxResult result = MessageBox.Show(Resources.Save_changes_to_a_new_file, "dalbeRex Network Design Tool", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.Cancel)
                {
                    return false;
                }
                else if (result == MessageBoxResult.Yes)
                {
                    SaveToNewFile();
                    // A cancelled save dialog leaves the undo history, so the project still counts
                    // as changed.
                    return !IsChanged();
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false only when LoadDiagramFile gives null; in that case the alert is shown and
        /// neither this view model nor ApplicationManager has been touched.
        /// </summary>
        private bool LoadFile(Stream stream, string filePath)
        {
            XmlDocumentCreator creator = new XmlDocumentCreator();
            DiagramFile file = creator.LoadDiagramFile(stream);
            if (file == null)
            {
                RadWindow.Alert(Resources.Can_not_open_the_file_);
                return false;
            }
            // The loaded file is handed this view model to apply its content, before the path and
            // state are updated.
            file.Load(this);

            ApplicationManager.OpenedFilePath = filePath;
            ApplicationManager.OpenedFileName = Path.GetFileName(filePath);

            // The read-only flag stored in the file decides the mode; both branches re-query
            // Save's CanExecute so the Save buttons follow the new state.
            if (file.IsReadOnly == true)
            {
                ApplicationManager.ApplicationState = ApplicationState.ReadOnlyMode;
                this.SaveCommand.InvalidateCanExecute();
            }
            else
            {
                ApplicationManager.ApplicationState = ApplicationState.NormalMode;
                this.SaveCommand.InvalidateCanExecute();
            }

            return true;
        }

        /// <summary>
        /// Existence is checked first, so a missing startup or recent file shows an alert instead
        /// of throwing. The file is opened for reading only, so a write-protected file opens too.
        /// </summary>
        private void OpenFileStartup(string filePath, bool doUpdateRecentFile = true)
        {
            if (!File.Exists(filePath))
            {
                RadWindow.Alert(Resources.Can_not_find_the_file_);
                return;
            }

            // The stream is closed when the using block ends, whether the load succeeded or not.
            using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                if (false == LoadFile(stream, filePath)) return; // 파일로딩
                if (doUpdateRecentFile) { UpdateRecentFileInfo(filePath); } // 최근에 연 파일, 폴드 갱신
            }
        }

        /// <summary>
        /// The command parameter is not read. The save prompt comes before the file dialog, so
        /// cancelling the file dialog afterwards leaves the current project open with whatever the
        /// prompt already saved.
        /// </summary>
        private void OpenFileDialog(object path)
        {
            if (!SaveConfirm())
            {
                return;
            }

            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = FILE_FILTER;
            dlg.Title = OPENDIALOG_TITLE;
            var result = dlg.ShowDialog();

            if (result.HasValue && result.Value)
            {
                using (Stream stream = dlg.OpenFile())
                {
                    //** 파일을 읽어서 정보 읽기 **
                    if (false == LoadFile(stream, dlg.FileName)) return; // 파일로딩
                    UpdateRecentFileInfo(dlg.FileName); // 최근에 연 파일, 폴드 갱신
                }
            }
        }

        public void OpenFileRecent(string filePath)
        { //** 최근열어본 파일 클릭
            // An exact string comparison with the current path: picking the open file again does
            // nothing, with no prompt and no reload.
            if (filePath == ApplicationManager.OpenedFilePath) return;

            if (!SaveConfirm()) return;

            OpenFileStartup(filePath, true);
        }

        /// <summary>
        /// Opens one of the bundled samples, which is kept out of the recent lists.
        /// </summary>
        public void OpenFileSample(string filePath)
        {
            if (filePath == ApplicationManager.OpenedFilePath) return;

            if (!SaveConfirm()) return;

            // Passing false keeps the sample out of the recent lists.
            OpenFileStartup(filePath, false);

            // Read-only mode is forced whatever the file itself says, so Save is disabled and
            // SaveConfirm will offer only a new file for any edits.
            ApplicationManager.ApplicationState = ApplicationState.ReadOnlyMode;
            this.SaveCommand.InvalidateCanExecute();

        }

        /// <summary>
        /// Opens the file dialog in a recently used folder; a null dirPath leaves the dialog's
        /// default folder.
        /// </summary>
        public void OpenDirRecent(string dirPath)
        {//** 최근열어본 폴더 클릭시 오픈창
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = FILE_FILTER;
            dlg.Title = OPENDIALOG_TITLE;
            if (dirPath != null) { dlg.InitialDirectory = dirPath; }
            // The dialog refuses a typed path whose folder does not exist.
            dlg.CheckPathExists = true;
            var result = dlg.ShowDialog();

            if (result.HasValue && result.Value)
            {
                // The same-file check and the save prompt come only after a file is chosen, so
                // cancelling the dialog never prompts.
                if (dlg.FileName == ApplicationManager.OpenedFilePath) return;
                if (!SaveConfirm()) return;

                using (Stream stream = dlg.OpenFile())
                {
                    if (false == LoadFile(stream, dlg.FileName)) return; // 파일로딩
                    UpdateRecentFileInfo(dlg.FileName); // 최근에 연 파일, 폴드 갱신
                }
            }
        }

        /// <summary>
        /// Records filePath in the stored recent documents, then moves or inserts its file and
        /// folder entries at the front of the in-memory lists.
        /// </summary>
        private void UpdateRecentFileInfo(string filePath)
        {
            Singleton<RecentDocuments>.Instance.AddRecentDocument(filePath);
            FileInfo fileInfo = new FileInfo(filePath);
            RecentDataItem item;

            // FileInfo.FullName gives the absolute path, so entries match on that form rather than
            // on the string as passed in.
            item = recentFiles.FirstOrDefault(n => { return n.FullPath == fileInfo.FullName; });
            if (item == null) // 추가
            {
                item = new RecentDataItem(fileInfo.Name, fileInfo.FullName);
                recentFiles.Insert(0, item);
            }
            else //갱신
            {
                // The existing entry's position is found and moved to the top. For example, with
                // [a, b, c], opening c moves index 2 to 0 and gives [c, a, b].
                int index = recentFiles.Select((v, i) => new { item = v, index = i })
                    .First(n => { return n.item.FullPath == fileInfo.FullName; }).index;
                recentFiles.Move(index, 0);
            }

            // Folders are matched on the full directory path; the entry shows only the folder's
            // own name.
            item = recentDirs.FirstOrDefault(n => { return n.FullPath == fileInfo.DirectoryName; });
            if (item == null) // 추가
            {
                item = new RecentDataItem(fileInfo.Directory.Name, fileInfo.DirectoryName);
                recentDirs.Insert(0, item);
            }
            else //갱신
            {
                int index = recentDirs.Select((v, i) => new { item = v, index = i })
                    .First(n => { return n.item.FullPath == fileInfo.DirectoryName; }).index;
                recentDirs.Move(index, 0);
            }
        }

        private void Exit()
        {
            Application.Current.Shutdown();
        }

        private bool CanExit()
        {
            return true;
        }

        /// <summary>
        /// Called by the four report buttons: it selects the report pane, shows the report window
        /// if it is hidden, and picks the content.
        /// </summary>
        private void Report(object param)
        {
            this.IsReportSelected = true;
            if (this.IsReportWindowHidden == true)
            {
                this.IsReportWindowHidden = false;
            }

            // Each parameter maps to a fixed position that must match the order GenerateReports
            // adds groups: Diagram 0, DeviceList 1, ProductInfo 2, Bandwidth 3. Any other value
            // leaves the current content.
            if (param == "Diagram")
            {
                this.SelectedReportContent = this.Reports[0];
            }
            else if (param == "DeviceList")
            {
                this.SelectedReportContent = this.Reports[1];
            }
            else if (param == "ProductInfo")
            {
                this.SelectedReportContent = this.Reports[2];
            }
            else if (param == "Bandwidth")
            {
                this.SelectedReportContent = this.Reports[3];
            }
        }

        private bool CanReport(object param)
        {
            return true;
        }

        /// <summary>
        /// The argument is not read; the export always uses the selected document's diagram,
        /// together with two script resources given as paths.
        /// </summary>
        private void DiagramExportHtml(object param)
        {

            HTMLExportHelper.CreateHTMLFile(this.SelectedDocument.Source.DiagramView, "/View/ExportToHTML/RadSVG.js", "/View/ExportToHTML/RadDiagram.js");
        }

        private bool CanDiagramExportHtml(object param)
        {
            return true;
        }

        /// <summary>
        /// Shows a modal print preview of the selected document's diagram, in a fixed 800 by 600
        /// window centred on the main window.
        /// </summary>
        private void DiagramPrint()
        {
            RadWindow dialog = new RadWindow();
            var view = new RadDiagramPrintPreview() { Diagram = this.SelectedDocument.Source.DiagramView };
            dialog.Header = "Print";
            dialog.Owner = Application.Current.MainWindow;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Content = view;

            dialog.ResizeMode = ResizeMode.NoResize;
            dialog.Width = 800;
            dialog.Height = 600;
            dialog.ShowDialog();
        }

        private bool CanDiagramPrint()
        {
            return true;
        }

        #endregion
        #region Layout

        private void ResetLayout()
        {
            // Default layout: the documents pane in the document host; a 320-wide left group with
            // the filter toolbox and toolbox; a 350-wide right group with properties and product
            // information, where SelectedIndex 1 shows product information; and the report pane
            // floating at 900 by 600.
            string original_layout = @"<?xml version=""1.0"" encoding=""utf-8""?><RadDocking><DocumentHost><RadSplitContainer><Items><RadPaneGroup SelectedIndex=""0""><Items><RadPane SerializationTag=""documents"" IsPinned=""True"" IsDockable=""True"" Header=""Diagram"" CanUserClose=""False"" CanDockInDocumentHost=""True"" /></Items></RadPaneGroup></Items></RadSplitContainer></DocumentHost><SplitContainers><RadSplitContainer Dock=""DockedLeft"" Width=""320""><Items><RadPaneGroup SelectedIndex=""0""><Items><RadPane SerializationTag=""filterToolBox"" IsDockable=""True"" Header=""Filter Toolbox"" CanDockInDocumentHost=""False"" /><RadPane SerializationTag=""toolBox"" IsDockable=""True"" Header=""Toolbox"" CanDockInDocumentHost=""False"" /></Items></RadPaneGroup></Items></RadSplitContainer><RadSplitContainer Dock=""DockedRight"" Width=""350""><Items><RadPaneGroup SelectedIndex=""1""><Items><RadPane SerializationTag=""properties"" IsDockable=""True"" Header=""Properties"" CanDockInDocumentHost=""False"" /><RadPane SerializationTag=""ProductInformation"" IsDockable=""True"" Header=""Product Information"" CanDockInDocumentHost=""False"" /></Items></RadPaneGroup></Items></RadSplitContainer><RadSplitContainer InitialPosition=""FloatingDockable"" FloatingWidth=""900"" FloatingHeight=""600"" FloatingX=""350"" FloatingY=""150"" FloatingWindowState=""Normal"" IsInOpenWindow=""False"" RelativeWidth=""100"" RelativeHeight=""100"" IsAutoGenerated=""True""><Items><RadPaneGroup SelectedIndex=""-1""><Items><RadPane SerializationTag=""report"" IsDockable=""True"" Header=""Report"" CanDockInDocumentHost=""True"" /></Items></RadPaneGroup></Items></RadSplitContainer></SplitContainers></RadDocking>" + "\r\n";
            Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(original_layout));
            // Requires layoutdocking to already refer to the window's docking control.
            layoutdocking.LoadLayout(stream);
            // The flags are set through the properties, so the toggle buttons and bindings follow.
            // The report ends up hidden, matching its floating group in the layout above.
            this.IsToolboxWindowHidden = false;
            this.IsFilterboxWindowHidden = false;
            this.IsProductInfoWindowHidden = false;
            this.IsPropertiesWindowHidden = false;
            this.IsReportWindowHidden = true;
        }

        private bool CanResetlayout()
        {
            return true;
        }

        #endregion


        #region Diagram Commands

        private void DiagramBackgroundColor(object param)
        {
            // The parameter must be a boxed Color, or the cast throws. Only the selected document
            // changes, while the snap settings below apply to every document.
            Color color = (Color)param;
            this.SelectedDocument.Source.DiagramView.Background = new SolidColorBrush(color);
        }

        private void DiagramGridColor(object param)
        {
            Color color = (Color)param;
            // The grid line colour is set through an attached property on the selected diagram
            // only.
            BackgroundGrid.SetLineStroke(this.SelectedDocument.Source.DiagramView, new SolidColorBrush(color));
        }

        private void SnapToGrid(object param)
        {
            // The parameter is the toggle's checked state as a boxed bool; every open document
            // gets the same setting.
            bool isVisible = (bool)param;
            foreach (var item in Documents)
            {
                item.IsSnapToGridEnabled = isVisible;
            }
        }

        private void SnapToItems(object param)
        {
            bool isVisible = (bool)param;
            foreach (var item in Documents)
            {
                item.IsSnapToItemsEnabled = isVisible;
            }
        }

        #endregion

        #region ToggleWindow Commands

        private void SetToolboxWindowVisibility(object param)
        {
            // The parameter is the toggle's checked state, so checked means shown; the property
            // setter then keeps the toggle and the pane binding in step.
            bool isVisible = (bool)param;

            this.IsToolboxWindowHidden = !isVisible;
        }

        private void SetFilterboxWindowVisibility(object param)
        {
            bool isVisible = (bool)param;
            this.IsFilterboxWindowHidden = !isVisible;
        }

        private void SetProductInfoWindowVisibility(object param)
        {
            bool isVisible = (bool)param;
            this.IsProductInfoWindowHidden = !isVisible;
        }

        private void SetPropertiesWindowVisibility(object param)
        {
            bool isVisible = (bool)param;
            this.IsPropertiesWindowHidden = !isVisible;
        }

        private void SetReportWindowVisibility(object param)
        {
            bool isVisible = (bool)param;
            this.IsReportWindowHidden = !isVisible;
        }

        /// <summary>
        /// A non-null selection shows its product information and selects the info pane; a null
        /// selection leaves ItemInfo as it was.
        /// </summary>
        public ToolboxItemViewModel SelectedToolboxItemViewModel
        {
            get { return this.selectedToolboxItemViewModel; }
            set
            {
                if (value != this.selectedToolboxItemViewModel)
                {
                    this.selectedToolboxItemViewModel = value;
                    this.OnPropertyChanged("SelectedToolboxItemViewModel");

                    if (this.selectedToolboxItemViewModel != null)
                    {
                        this.ItemInfo = this.selectedToolboxItemViewModel.ProductInfo;
                        this.IsItemInfoSelected = true;
                    }
                }
            }
        }
        public void UpdateItemInfo(DeviceType deviceType, string deviceName)
        {
            // Looks the device up by name in the database for its device type and shows the
            // result.
            this.ItemInfo = Singleton<DataManager>.Instance.GetDB(deviceType).GetInfo(deviceName);
        }
        /// <summary>
        /// Bound to every toolbox through GenerateToolbox: it uses the product information the item
        /// already carries, or looks it up by device type and item name.
        /// </summary>
        private void SetItemInfo(object param)
        {
            ToolboxItemViewModel toolboxItemViewModel = param as ToolboxItemViewModel;
            if (null != toolboxItemViewModel.ProductInfo)
            {
                this.ItemInfo = toolboxItemViewModel.ProductInfo;
            }
            else
            {
                this.UpdateItemInfo(toolboxItemViewModel.DeviceInfo.DeviceType, toolboxItemViewModel.Name);
            }

            this.IsItemInfoSelected = true;
        }

        private void SelectConnectionTool()
        {
            // Checking the radio button before switching the tool keeps the ribbon in step when
            // the command comes from somewhere other than the button itself.
            this.selectConnectionButton.IsChecked = true;
            this.UpdateDiagramPointer(MouseTool.ConnectorTool);
        }

        private void SelectPanTool()
        {
            this.selectPanButton.IsChecked = true;
            this.UpdateDiagramPointer(MouseTool.PanTool);
        }

        public void SelectPointerTool()
        {
            this.selectPointerButton.IsChecked = true;
            this.UpdateDiagramPointer(MouseTool.PointerTool);
        }

        private void SelectTextTool()
        {
            this.selectTextButton.IsChecked = true;
            this.UpdateDiagramPointer(MouseTool.TextTool);
        }

        /// <summary>
        /// Sets the tool on each document open at this moment; documents added later are not
        /// reached here.
        /// </summary>
        private void UpdateDiagramPointer(MouseTool tool)
        {
            foreach (var document in this.documents)
            {
                document.ActiveDiagramTool = tool;

            }
        }

        /// <summary>
        /// Called by the gallery with the chosen index; it acts only on a change and stores the
        /// index so later pages get the same type. For example, index 3 is "10Gbps" and gives
        /// Network10Gbps to every document.
        /// </summary>
        public void UpdateDiagramLinkTypeInDocuments(int selectedIndex)
        {
            if (linkTypeSelectedIndex != selectedIndex)
            {
                linkTypeSelectedIndex = selectedIndex;
                ButtonViewModel selectedItem = this.linkTypes.Items[linkTypeSelectedIndex];
                LinkType linkType = LinkTypeStringToEnum(selectedItem.Text);
                foreach (var document in this.documents)
                {
                    document.LinkType = linkType;

                }
            }
        }
        /// <summary>
        /// Applies the link type without a change check; AddDocument uses it to give each new page
        /// the current gallery choice.
        /// </summary>
        private void UpdateDiagramLinkTypeInDocument(int selectedIndex, DocumentViewModel document)
        {
            ButtonViewModel selectedItem = this.linkTypes.Items[selectedIndex];
            LinkType linkType = LinkTypeStringToEnum(selectedItem.Text);
            document.LinkType = linkType;
        }


        /// <summary>
        /// The texts must match the gallery entries in GetConnectionGroup exactly; any other text
        /// falls back to Network100Mbps.
        /// </summary>
        private LinkType LinkTypeStringToEnum(string text)
        {
            if (text == "10Mbps")
            {
                return LinkType.Network10Mbps;
            }
            else if (text == "100Mbps")
            {
                return LinkType.Network100Mbps;
            }
            else if (text == "1Gbps")
            {
                return LinkType.Network1Gbps;
            }
            else if (text == "10Gbps")
            {
                return LinkType.Network10Gbps;
            }
            else if (text == "Coaxial Cable")
            {
                return LinkType.CoaxialCable;
            }
            else
            {
                return LinkType.Network100Mbps;
            }
        }

        #endregion

        #region Generate Menus

        public FontGroupViewModel FontGroup { get; set; }

        /// <summary>
        /// Builds three tabs: Home, Review and View. The group builders also fill fields other code
        /// depends on, such as linkTypes, the tool radio buttons, the window toggles and FontGroup.
        /// </summary>
        private void GenerateMenuTabs()
        {
            this.tabs = new ObservableCollection<TabViewModel>();

            var homePageTabViewModel = new TabViewModel();
            homePageTabViewModel.Text = Resources.HOME;
            homePageTabViewModel.Groups.Add(GetClipboardGroup());
            homePageTabViewModel.Groups.Add(GetToolsGroup());
            homePageTabViewModel.Groups.Add(GetFontGroup());
            homePageTabViewModel.Groups.Add(GetConnectionGroup());
            homePageTabViewModel.Groups.Add(GetArrangeGroup());
            homePageTabViewModel.Groups.Add(GetHelpViewGroup());
            this.tabs.Add(homePageTabViewModel);

            var reviewTabViewModel = new TabViewModel();
            reviewTabViewModel.Text = Resources.REVIEW;
            reviewTabViewModel.Groups.Add(GetReportGroup());
            reviewTabViewModel.Groups.Add(GetDiagramReviewGroup());
            this.tabs.Add(reviewTabViewModel);

            var viewTabViewModel = new TabViewModel();
            viewTabViewModel.Text = Resources.VIEW;
            viewTabViewModel.Groups.Add(GetWindowGroup());
            viewTabViewModel.Groups.Add(GetDiagramViewGroup());

            this.tabs.Add(viewTabViewModel);

            // The quick-access Save uses the same SaveCommand, so it is disabled in read-only mode
            // too; Undo and Redo are the diagram library's own commands.
            this.quickAccessItems = new ObservableCollection<ButtonViewModel>();
            this.quickAccessItems.Add(this.GetSmallButton("menu/save", "Save", this.SaveCommand));
            this.quickAccessItems.Add(this.GetSmallButton("menu/undo", "Undo", DiagramCommands.Undo));
            this.quickAccessItems.Add(this.GetSmallButton("menu/redo", "Redo", DiagramCommands.Redo));
        }

        /// <summary>
        /// Each filter toolbox is built from its device type plus a list of named filter categories
        /// that Filter.GenerateFilter turns into filters.
        /// </summary>
        private FilterToolboxViewModel GenerateFilterToolboxIPCamera()
        {
            DeviceType deviceType = DeviceType.IPCAMERA;
            FilterToolboxViewModel filterToolbox = new FilterToolboxViewModel(FilterCategory.Converter(deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Fundamental Options", deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Hardware Options", deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Lens/Imaging Options", deviceType));
            return filterToolbox;
        }
        private FilterToolboxViewModel GenerateFilterToolboxEncoder()
        {
            DeviceType deviceType = DeviceType.ENCODER;
            FilterToolboxViewModel filterToolbox = new FilterToolboxViewModel(FilterCategory.Converter(deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Fundamental Options", deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("System Options", deviceType));
            return filterToolbox;
        }
        private FilterToolboxViewModel GenerateFilterToolboxNVR()
        {
            DeviceType deviceType = DeviceType.HW_NVR;
            FilterToolboxViewModel filterToolbox = new FilterToolboxViewModel(FilterCategory.Converter(deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Fundamental Options", deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Storage/Backup Options", deviceType));
            return filterToolbox;
        }
        private FilterToolboxViewModel GenerateFilterToolboxSwitch()
        {
            DeviceType deviceType = DeviceType.SWITCH;
            FilterToolboxViewModel filterToolbox = new FilterToolboxViewModel(FilterCategory.Converter(deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Fundamental Options", deviceType));
            return filterToolbox;
        }
        private FilterToolboxViewModel GenerateFilterToolboxSwNVR()
        {
            DeviceType deviceType = DeviceType.SW_NVR;
            FilterToolboxViewModel filterToolbox = new FilterToolboxViewModel(FilterCategory.Converter(deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Fundamental Options", deviceType));
            return filterToolbox;
        }
        private FilterToolboxViewModel GenerateFilterToolboxExternalDevice()
        {
            DeviceType deviceType = DeviceType.EXTERNALDEVICE;
            FilterToolboxViewModel filterToolbox = new FilterToolboxViewModel(FilterCategory.Converter(deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Fundamental Options", deviceType));
            return filterToolbox;
        }
        private FilterToolboxViewModel GenerateFilterToolboxAnalogCamera()
        {
            DeviceType deviceType = DeviceType.ANALOGCAMERA;
            FilterToolboxViewModel filterToolbox = new FilterToolboxViewModel(FilterCategory.Converter(deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Fundamental Options", deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Hardware Options", deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Lens/Imaging Options", deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("System Options", deviceType));
            return filterToolbox;
        }
        private FilterToolboxViewModel GenerateFilterToolboxDvr()
        {
            DeviceType deviceType = DeviceType.DVR;
            FilterToolboxViewModel filterToolbox = new FilterToolboxViewModel(FilterCategory.Converter(deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Fundamental Options", deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Storage/Backup Options", deviceType));
            filterToolbox.FilterCategories.Add(Filter.GenerateFilter("Inteface Options", deviceType));
            return filterToolbox;
        }

        /// <summary>
        /// Builds ten filter boxes and ten toolboxes in the same device order; each toolbox gets
        /// the repository, display name, database and filter box of one type. Index 0 is the IP
        /// camera, which the constructor selects.
        /// </summary>
        private void GenerateToolbox()
        {
            this.filterToolboxs = new ObservableCollection<FilterToolboxViewModel>();
            FilterToolboxViewModel filterBoxIpCamera = this.GenerateFilterToolboxDefault(DeviceType.IPCAMERA);
            FilterToolboxViewModel filterBoxEncoder = this.GenerateFilterToolboxDefault(DeviceType.ENCODER);
            FilterToolboxViewModel filterBoxSwitch = this.GenerateFilterToolboxDefault(DeviceType.SWITCH);
            FilterToolboxViewModel filterBoxNvr = this.GenerateFilterToolboxDefault(DeviceType.HW_NVR);
            FilterToolboxViewModel filterBoxSwNvr = this.GenerateFilterToolboxDefault(DeviceType.SW_NVR);
            FilterToolboxViewModel filterBoxCMS = this.GenerateFilterToolboxDefault(DeviceType.CMS);
            FilterToolboxViewModel filterBoxCALDAVIO = this.GenerateFilterToolboxDefault(DeviceType.CALDAVIO);
            FilterToolboxViewModel filterBoxDvr = this.GenerateFilterToolboxDefault(DeviceType.DVR);
            FilterToolboxViewModel filterBoxAnalogCamera = this.GenerateFilterToolboxDefault(DeviceType.ANALOGCAMERA);
            FilterToolboxViewModel filterBoxExternalDevice = this.GenerateFilterToolboxDefault(DeviceType.EXTERNALDEVICE);
            this.filterToolboxs.Add(filterBoxIpCamera);
            this.filterToolboxs.Add(filterBoxEncoder);
            this.filterToolboxs.Add(filterBoxSwitch);
            this.filterToolboxs.Add(filterBoxNvr);
            this.filterToolboxs.Add(filterBoxSwNvr);
            this.filterToolboxs.Add(filterBoxCMS);
            this.filterToolboxs.Add(filterBoxCALDAVIO);
            this.filterToolboxs.Add(filterBoxDvr);
            this.filterToolboxs.Add(filterBoxAnalogCamera);
            this.filterToolboxs.Add(filterBoxExternalDevice);

            // One command is shared by all ten toolboxes; SetItemInfo reads which item was used
            // from its parameter.
            DelegateCommand command = new DelegateCommand(this.SetItemInfo);

            this.toolboxs = new ObservableCollection<ToolboxViewModel>();

            this.toolboxs.Add(new ToolboxViewModel(Singleton<DataManager>.Instance.CameraRepository, DevicePropertyBase.DeviceTypeToString(DeviceType.IPCAMERA), command, Singleton<DataManager>.Instance.GetDB(DeviceType.IPCAMERA), filterBoxIpCamera));
            this.toolboxs.Add(new ToolboxViewModel(Singleton<DataManager>.Instance.EncoderRepository, DevicePropertyBase.DeviceTypeToString(DeviceType.ENCODER), command, Singleton<DataManager>.Instance.GetDB(DeviceType.ENCODER), filterBoxEncoder));
            this.toolboxs.Add(new ToolboxViewModel(Singleton<DataManager>.Instance.SwitchRepository, DevicePropertyBase.DeviceTypeToString(DeviceType.SWITCH), command, Singleton<DataManager>.Instance.GetDB(DeviceType.SWITCH), filterBoxSwitch));
            this.toolboxs.Add(new ToolboxViewModel(Singleton<DataManager>.Instance.NvrRepository, DevicePropertyBase.DeviceTypeToString(DeviceType.HW_NVR), command, Singleton<DataManager>.Instance.GetDB(DeviceType.HW_NVR), filterBoxNvr));
            this.toolboxs.Add(new ToolboxViewModel(Singleton<DataManager>.Instance.SwNvrRepository, DevicePropertyBase.DeviceTypeToString(DeviceType.SW_NVR), command, Singleton<DataManager>.Instance.GetDB(DeviceType.SW_NVR), filterBoxSwNvr));
            this.toolboxs.Add(new ToolboxViewModel(Singleton<DataManager>.Instance.CmsRepository, DevicePropertyBase.DeviceTypeToString(DeviceType.CMS), command, Singleton<DataManager>.Instance.GetDB(DeviceType.CMS), filterBoxCMS));
            this.toolboxs.Add(new ToolboxViewModel(Singleton<DataManager>.Instance.CaldavioRepository, DevicePropertyBase.DeviceTypeToString(DeviceType.CALDAVIO), command, Singleton<DataManager>.Instance.GetDB(DeviceType.CALDAVIO), filterBoxCALDAVIO));
            this.toolboxs.Add(new ToolboxViewModel(Singleton<DataManager>.Instance.DvrRepository, DevicePropertyBase.DeviceTypeToString(DeviceType.DVR), command, Singleton<DataManager>.Instance.GetDB(DeviceType.DVR), filterBoxDvr));
            this.toolboxs.Add(new ToolboxViewModel(Singleton<DataManager>.Instance.AnalogCameraRepository, DevicePropertyBase.DeviceTypeToString(DeviceType.ANALOGCAMERA), command, Singleton<DataManager>.Instance.GetDB(DeviceType.ANALOGCAMERA), filterBoxAnalogCamera));
            this.toolboxs.Add(new ToolboxViewModel(Singleton<DataManager>.Instance.ExternalDeviceRepository, DevicePropertyBase.DeviceTypeToString(DeviceType.EXTERNALDEVICE), command, Singleton<DataManager>.Instance.GetDB(DeviceType.EXTERNALDEVICE), filterBoxExternalDevice));

        }

        /// <summary>
        /// The four tool buttons share the group name "Tool"; only Pointer starts checked, matching
        /// the tool the constructor applies. Each button is kept in a field for the Select...Tool
        /// methods.
        /// </summary>
        private GroupViewModel GetToolsGroup()
        {
            var result = new GroupViewModel();
            result.Text = Resources.Tool;

            var group = new ButtonGroupViewModel();

            this.selectPointerButton = this.GetRadioButton("menu/pointer", Resources.Pointer, "Tool", true, this.SelectPointerToolCommand);
            this.selectPointerButton.TipTitle = "Pointer (Ctrl+1)";
            this.selectPointerButton.TipDescription = Resources.Select_contents_in_the_document;
            group.Buttons.Add(this.selectPointerButton);
            this.selectConnectionButton = this.GetRadioButton("menu/connection", Resources.Connector, "Tool", false, this.SelectConnectionToolCommand);
            this.selectConnectionButton.TipTitle = Resources.Connector + " (Ctrl+2)";
            this.selectConnectionButton.TipDescription = Resources.Changes_the_main_tool_to_Connection_Tool_Allows_you_to_create_connections;
            group.Buttons.Add(this.selectConnectionButton);
            this.selectPanButton = this.GetRadioButton("menu/pan", Resources.Pan, "Tool", false, this.SelectPanToolCommand);
            this.selectPanButton.TipTitle = Resources.Pan + " (Ctrl+3)";
            this.selectPanButton.TipDescription = Resources.Changes_the_main_tool_to_Pan_Tool_Allows_you_to_perform_panning_You_can_activate_it_by_pressing_the_Control_Key;
            group.Buttons.Add(this.selectPanButton);
            this.selectTextButton = this.GetRadioButton("menu/text", Resources.Text, "Tool", false, this.SelectTextToolCommand);
            this.selectTextButton.TipTitle = Resources.Text + " (Ctrl+4)";
            this.selectTextButton.TipDescription = Resources.Insert_a_text_box_into_the_document;
            group.Buttons.Add(this.selectTextButton);

            result.Buttons.Add(group);
            return result;
        }

        /// <summary>
        /// Gallery entries carry no command; a choice reaches the documents through the
        /// UpdateDiagramLinkTypeInDocuments callback. The order added here fixes indices 0 to 4.
        /// </summary>
        private GroupViewModel GetConnectionGroup()
        {
            GroupViewModel connectionGroup = new GroupViewModel();
            connectionGroup.Text = Resources.Connection_Type;

            this.linkTypes = new GalleryViewModel(this.UpdateDiagramLinkTypeInDocuments);
            ButtonViewModel button = new ButtonViewModel(null)
            {
                Text = "10Mbps",
                LargeImage = this.GetPath("menu/connection_10Mbps.png"),
                TipDescription = "10Mbps " + Resources.network_cable,
                TipTitle = "10Mbps"
            };
            this.linkTypes.Items.Add(button);
            button = new ButtonViewModel(null)
            {
                Text = "100Mbps",
                LargeImage = this.GetPath("menu/connection_100Mbps.png"),
                TipDescription = "100Mbps " + Resources.network_cable,
                TipTitle = "100Mbps"
            };
            this.linkTypes.Items.Add(button);
            button = new ButtonViewModel(null)
            {
                Text = "1Gbps",
                LargeImage = this.GetPath("menu/connection_1Gbps.png"),
                TipDescription = "1Gbps " + Resources.network_cable,
                TipTitle = "1Gbps"
            };
            this.linkTypes.Items.Add(button);
            button = new ButtonViewModel(null)
            {
                Text = "10Gbps",
                LargeImage = this.GetPath("menu/connection_10Gbps.png"),
                TipDescription = "10Gbps " + Resources.network_cable,
                TipTitle = "10Gbps"
            };
            this.linkTypes.Items.Add(button);
            button = new ButtonViewModel(null)
            {
                Text = "Coaxial Cable",
                LargeImage = this.GetPath("menu/connection_coaxial.png"),
                TipDescription = "Analog " + Resources.Coaxial_cable,
                TipTitle = "Analog"
            };
            this.linkTypes.Items.Add(button);

            connectionGroup.Buttons.Add(this.linkTypes);
            return connectionGroup;
        }

        #region Filter Toolbox

        /// <summary>
        /// CMS, CALDAVIO and any type without a case get a filter toolbox with no filter categories.
        /// </summary>
        private FilterToolboxViewModel GenerateFilterToolboxDefault(DeviceType type)
        {
            switch (type)
            {
                case DeviceType.IPCAMERA:
                    return GenerateFilterToolboxIPCamera();
                case DeviceType.ENCODER:
                    return GenerateFilterToolboxEncoder();
                case DeviceType.HW_NVR:
                    return GenerateFilterToolboxNVR();
                case DeviceType.SW_NVR:
                    return GenerateFilterToolboxSwNVR();
                case DeviceType.SWITCH:
                    return GenerateFilterToolboxSwitch();
                case DeviceType.ANALOGCAMERA:
                    return GenerateFilterToolboxAnalogCamera();
                case DeviceType.DVR:
                    return GenerateFilterToolboxDvr();
                case DeviceType.EXTERNALDEVICE:
                    return GenerateFilterToolboxExternalDevice();
                default:
                    return new FilterToolboxViewModel(FilterCategory.Converter(type));
            }
        }

        #endregion

        #region Report

        /// <summary>
        /// The first three groups share one ReportContentViewModel and differ only in their header;
        /// the fourth uses the bandwidth report. This order is the one Report relies on.
        /// </summary>
        private void GenerateReports()
        {
            this.reports = new ObservableCollection<ReportGroupViewModel>();
            ReportContentViewModel diagramReport = new ReportContentViewModel(this);
            ReportBandwidthViewModel bandwidthReport = new ReportBandwidthViewModel(this);

            ReportGroupViewModel diagramReportGroup = new ReportGroupViewModel(diagramReport) { Header = Resources.Diagram };
            this.reports.Add(diagramReportGroup);

            diagramReportGroup = new ReportGroupViewModel(diagramReport) { Header = Resources.DeviceList };
            this.reports.Add(diagramReportGroup);

            diagramReportGroup = new ReportGroupViewModel(diagramReport) { Header = Resources.ProductInfo };
            this.reports.Add(diagramReportGroup);

            diagramReportGroup = new ReportGroupViewModel(bandwidthReport) { Header = Resources.Bandwidth };
            this.reports.Add(diagramReportGroup);
        }

        #endregion

        /// <summary>
        /// Paste is the large button; cut, copy and delete share a medium button group. All of them
        /// use the diagram library's built-in commands.
        /// </summary>
        private GroupViewModel GetClipboardGroup()
        {
            GroupViewModel clipboardTab = new GroupViewModel();
            clipboardTab.Text = Resources.Clipboard;

            ButtonViewModel pasteButton;

            pasteButton = this.GetBigButton("menu/paste", Resources.Paste, DiagramCommands.Paste);
            pasteButton.TipTitle = Resources.Paste + " (Ctrl+V)";
            pasteButton.TipDescription = Resources.Paste_the_contents_of_the_Clipboard;
            pasteButton.AccessText = "V";
            clipboardTab.Buttons.Add(pasteButton);

            ButtonGroupViewModel copyPasteGroup = new ButtonGroupViewModel();

            ButtonViewModel cutBtn = this.GetButton("menu/cut", Resources.Cut, DiagramCommands.Cut);
            cutBtn.TipTitle = Resources.Cut + " (Ctrl+X)";
            cutBtn.TipDescription = Resources.Cut_the_contents_and_put_it_on_the_Clipboard;
            copyPasteGroup.Buttons.Add(cutBtn);
            ButtonViewModel copyBtn = this.GetButton("menu/copy", Resources.Copy, DiagramCommands.Copy);
            copyBtn.TipTitle = "Copy (Ctrl+C)";
            copyBtn.TipDescription = "Copy the contents and put it on the Clipboard.";
            copyPasteGroup.Buttons.Add(copyBtn);
            ButtonViewModel deleteBtn = this.GetButton("menu/delete", Resources.Delete, DiagramCommands.Delete);
            deleteBtn.TipTitle = Resources.Delete + " (Delete)";
            deleteBtn.TipDescription = Resources.Delete_the_contents;
            copyPasteGroup.Buttons.Add(deleteBtn);
            clipboardTab.Buttons.Add(copyPasteGroup);
            return clipboardTab;
        }

        private GroupViewModel GetFontGroup()
        {
            GroupViewModel result = new GroupViewModel();
            result.Text = Resources.Textbox;
            // The font group receives this view model and starts with black as its colour.
            this.FontGroup = new FontGroupViewModel(this);
            this.FontGroup.BoldImage = this.GetPath("menu/bold.png");
            this.FontGroup.SuspectColor = Color.FromRgb(0, 0, 0);
            result.Buttons.Add(this.FontGroup);
            return result;
        }

        private GroupViewModel GetWindowGroup()
        {
            GroupViewModel viewGroup = new GroupViewModel();
            viewGroup.Text = Resources.Window;

            // Each toggle starts checked when its pane is not hidden; this runs before the
            // constructor sets any flag, so all of them start checked.
            this.toggleButtonToolbox = this.GetToggleButton("menu/ToolboxWindow", Resources.Toolbox, !this.isToolboxWindowHidden, new DelegateCommand(this.SetToolboxWindowVisibility));
            viewGroup.Buttons.Add(this.toggleButtonToolbox);

            this.toggleButtonFilterbox = this.GetToggleButton("menu/FilterToolboxWindow", Resources.Filter_Toolbox, !this.isFilterboxWindowHidden, new DelegateCommand(this.SetFilterboxWindowVisibility));
            viewGroup.Buttons.Add(this.toggleButtonFilterbox);

            this.toggleButtonProductInfo = this.GetToggleButton("menu/InformationWindow", Resources.ProductInfo, !this.isProductInfoWindowHidden, new DelegateCommand(this.SetProductInfoWindowVisibility));
            viewGroup.Buttons.Add(this.toggleButtonProductInfo);

            this.toggleButtonProperties = this.GetToggleButton("menu/PropertyWindow", Resources.Properties, !this.isPropertiesWindowHidden, new DelegateCommand(this.SetPropertiesWindowVisibility));
            viewGroup.Buttons.Add(this.toggleButtonProperties);

            this.toggleButtonReport = this.GetToggleButton("menu/ReportWindow", Resources.Report, !this.isReportWindowHidden, new DelegateCommand(this.SetReportWindowVisibility));
            viewGroup.Buttons.Add(this.toggleButtonReport);

            // The reset button's can-execute check always allows it.
            ButtonViewModel resetLayoutBtn = this.GetBigButton("menu/ResetLayout", Resources.Reset_layout, new DelegateCommand((param) =>
            {
                ResetLayout();
            },
                param => this.CanResetlayout()));
            resetLayoutBtn.TipTitle = "Reset window layout";
            resetLayoutBtn.TipDescription = "Reset window layout";
            viewGroup.Buttons.Add(resetLayoutBtn);

            return viewGroup;
        }

        private GroupViewModel GetArrangeGroup()
        {
            GroupViewModel arrangeGroup = new GroupViewModel();
            arrangeGroup.Text = Resources.Arrange;
            // Align
            SplitButtonViewModel alignBtn = this.GetSplitButton("menu/align1", Resources.Align, DiagramCommands.Align);
            // Clicking the main part of the split button aligns left; the menu items pass their
            // own direction as the command parameter.
            alignBtn.CommandParameter = "Left";
            MenuItemViewModel item = this.GetMenuItem("menu/align1", Resources.Align + " " + Resources.Left, DiagramCommands.Align, "Left");
            alignBtn.SplitSubMenus.Add(item);
            item = this.GetMenuItem("menu/align4", Resources.Align + " " + Resources.Center, DiagramCommands.Align, "Center");
            alignBtn.SplitSubMenus.Add(item);
            item = this.GetMenuItem("menu/align6", Resources.Align + " " + Resources.Right, DiagramCommands.Align, "Right");
            alignBtn.SplitSubMenus.Add(item);
            // A separator item divides the horizontal alignments from the vertical ones.
            item = new MenuItemViewModel();
            item.IsSeparator = true;
            alignBtn.SplitSubMenus.Add(item);
            item = this.GetMenuItem("menu/align2", Resources.Align + " " + Resources.Top, DiagramCommands.Align, "Top");
            alignBtn.SplitSubMenus.Add(item);
            item = this.GetMenuItem("menu/align5", Resources.Align + " " + Resources.Middle, DiagramCommands.Align, "Middle");
            alignBtn.SplitSubMenus.Add(item);
            item = this.GetMenuItem("menu/align3", Resources.Align + " " + Resources.Bottom, DiagramCommands.Align, "Bottom");
            alignBtn.SplitSubMenus.Add(item);
            arrangeGroup.Buttons.Add(alignBtn);
            // Front/Back Group
            ButtonGroupViewModel frontBackGroup = new ButtonGroupViewModel();
            SplitButtonViewModel bringFrontBtn = this.GetSplitButton("menu/bring_top", Resources.Bring_to_Top, DiagramCommands.BringToFront);
            // Medium size lets the two split buttons stack inside one button group.
            bringFrontBtn.Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Medium;
            item = this.GetMenuItem("menu/bring_forward", Resources.Bring_Forward, DiagramCommands.BringForward);
            bringFrontBtn.SplitSubMenus.Add(item);
            item = this.GetMenuItem("menu/bring_top", Resources.Bring_to_Top, DiagramCommands.BringToFront);
            bringFrontBtn.SplitSubMenus.Add(item);
            frontBackGroup.Buttons.Add(bringFrontBtn);
            SplitButtonViewModel sendBackBtn = this.GetSplitButton("menu/send_back", Resources.Send_to_Back, DiagramCommands.SendToBack);
            sendBackBtn.Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Medium;
            item = this.GetMenuItem("menu/send_backward", Resources.Send_Backward, DiagramCommands.SendBackward);
            sendBackBtn.SplitSubMenus.Add(item);
            item = this.GetMenuItem("menu/send_back", Resources.Send_to_Back, DiagramCommands.SendToBack);
            sendBackBtn.SplitSubMenus.Add(item);
            frontBackGroup.Buttons.Add(sendBackBtn);
            arrangeGroup.Buttons.Add(frontBackGroup);
            return arrangeGroup;
        }

        private GroupViewModel GetDiagramViewGroup()
        {
            GroupViewModel diagramViewGroup = new GroupViewModel();
            diagramViewGroup.Text = Resources.Diagram;

            ColorDropDownButtonViewModel colorBtn = this.GetColorSelectorButton("menu/bgColor", Resources.Background_Color, new DelegateCommand(this.DiagramBackgroundColor));
            diagramViewGroup.Buttons.Add(colorBtn);

            colorBtn = this.GetColorSelectorButton("menu/GridColor", Resources.Grid_Color, new DelegateCommand(this.DiagramGridColor));
            diagramViewGroup.Buttons.Add(colorBtn);

            // The grid toggle starts checked and uses the library's visibility command; both snap
            // toggles start unchecked and go to SnapToGrid or SnapToItems.
            ToggleButtonViewModel btn = this.GetToggleButton("menu/showGrid", Resources.Show_Grid, true, DiagramCommands.SwitchGridVisibility);
            diagramViewGroup.Buttons.Add(btn);
            btn = this.GetToggleButton("menu/Snap_to_grid_big", Resources.Snap_to_Grid, false, new DelegateCommand(this.SnapToGrid));
            diagramViewGroup.Buttons.Add(btn);
            btn = this.GetToggleButton("menu/Snap_to_items_big", Resources.Snap_to_Items, false, new DelegateCommand(this.SnapToItems));
            diagramViewGroup.Buttons.Add(btn);
            return diagramViewGroup;
        }

        private GroupViewModel GetHelpViewGroup()
        {
            GroupViewModel helpViewGroup = new GroupViewModel();
            helpViewGroup.Text = Resources.Help;

            // Help Group
            ButtonViewModel helpBtn = this.GetBigButton("menu/Help64", Resources.User_Guide, this.HelpCommand);
            helpBtn.TipTitle = "Help";
            helpBtn.AccessText = "H";
            helpViewGroup.Buttons.Add(helpBtn);
            return helpViewGroup;
        }

        private GroupViewModel GetDiagramReviewGroup()
        {
            GroupViewModel diagramReviewGroup = new GroupViewModel();
            diagramReviewGroup.Text = Resources.Diagram;

            // "Png" is passed as the parameter of the library's export command.
            ButtonViewModel exportImage = this.GetBigButton("menu/exportImage", Resources.Export_to_Image, DiagramCommands.Export, "Png");
            exportImage.TipTitle = "Export Image";
            exportImage.TipDescription = "Export Image...";
            exportImage.AccessText = "E";
            diagramReviewGroup.Buttons.Add(exportImage);
            ButtonViewModel printImage = this.GetBigButton("menu/print", Resources.Print_Diagram, new DelegateCommand((param) =>
            {
                DiagramPrint();
            },
            param => this.CanDiagramPrint()));
            printImage.TipTitle = "Print diagram";
            printImage.TipDescription = "Print diagram...";
            diagramReviewGroup.Buttons.Add(printImage);

            return diagramReviewGroup;
        }

        private GroupViewModel GetReportGroup()
        {
            GroupViewModel reportGroup = new GroupViewModel();
            reportGroup.Text = Resources.Reports;

            // Report Group
            ButtonViewModel reportBtn = this.GetBigButton("menu/DiagramPreview", Resources.Diagram_Report, new DelegateCommand(this.Report, this.CanReport), "Diagram");
            reportGroup.Buttons.Add(reportBtn);
            reportBtn = this.GetBigButton("menu/DeviceList", Resources.Device_Report, new DelegateCommand(this.Report, this.CanReport), "DeviceList");
            reportGroup.Buttons.Add(reportBtn);
            reportBtn = this.GetBigButton("menu/ProductInformation", Resources.Product_Report, new DelegateCommand(this.Report, this.CanReport), "ProductInfo");
            reportGroup.Buttons.Add(reportBtn);
            reportBtn = this.GetBigButton("menu/BandwidthInformation", Resources.Bandwidth_Report, new DelegateCommand(this.Report, this.CanReport), "Bandwidth");
            reportGroup.Buttons.Add(reportBtn);

            return reportGroup;
        }
        #endregion

        #region Ribbon Controls Methods

        /// <summary>
        /// The image name has ".png" added and is turned into a pack URI by GetPath; the large
        /// image is reused as the small one. The parameter defaults to null.
        /// </summary>
        private ButtonViewModel GetBigButton(string image, string text, ICommand command, string parameter = null)
        {

            ButtonViewModel button = new ButtonViewModel(command);
            button.Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Large;
            button.LargeImage = this.GetPath(string.Format("{0}.png", image));
            button.SmallImage = button.LargeImage;
            button.Text = text;
            button.CommandParameter = parameter;
            return button;
        }

        /// <summary>
        /// Medium-size button with the same image used for both sizes.
        /// </summary>
        private ButtonViewModel GetButton(string image, string text, ICommand command)
        {
            ButtonViewModel button = new ButtonViewModel(command);
            button.SmallImage = this.GetPath(string.Format("{0}.png", image));
            button.LargeImage = button.SmallImage;
            button.Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Medium;
            button.Text = text;
            return button;
        }

        private ButtonViewModel GetSmallButton(string image, string text, ICommand command)
        {
            ButtonViewModel button = new ButtonViewModel(command);
            button.SmallImage = this.GetPath(string.Format("{0}.png", image));
            button.LargeImage = button.SmallImage;
            button.Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Small;
            button.Text = text;
            return button;
        }

        /// <summary>
        /// Buttons with the same group name belong to one radio group; isChecked sets only the
        /// starting state.
        /// </summary>
        private RadioButtonViewModel GetRadioButton(string image, string text, string group, bool isChecked, ICommand command)
        {
            RadioButtonViewModel button = new RadioButtonViewModel(command);
            button.SmallImage = this.GetPath(string.Format("{0}.png", image));
            button.LargeImage = button.SmallImage;
            button.Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Medium;
            button.IsChecked = isChecked;
            button.GroupName = group;
            button.Text = text;
            return button;
        }

        private ToggleButtonViewModel GetToggleButton(string image, string text, bool isChecked, ICommand command)
        {
            ToggleButtonViewModel button = new ToggleButtonViewModel(command);
            button.LargeImage = this.GetPath(string.Format("{0}.png", image));
            button.SmallImage = button.LargeImage;
            button.Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Large;
            button.IsChecked = isChecked;
            button.Text = text;
            return button;
        }

        private ToggleButtonViewModel GetSmallToggleButton(string image, string text, bool isChecked, ICommand command)
        {
            ToggleButtonViewModel button = new ToggleButtonViewModel(command);
            button.SmallImage = this.GetPath(string.Format("{0}.png", image));
            button.LargeImage = button.SmallImage;
            button.Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Small;
            button.IsChecked = isChecked;
            button.Text = text;
            return button;
        }

        private ColorDropDownButtonViewModel GetColorSelectorButton(string image, string text, ICommand command)
        {
            // Colour buttons start on black; the chosen colour is sent to the given command, which
            // casts the parameter to Color.
            ColorDropDownButtonViewModel button = new ColorDropDownButtonViewModel(Color.FromRgb(0, 0, 0))
            {
                Command = command,
                LargeImage = this.GetPath(string.Format("{0}.png", image)),
                Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Large,
                Text = text
            };
            return button;
        }

        private ColorDropDownButtonViewModel GetColorPickerButton(string image, string text, ICommand command)
        {
            ColorDropDownButtonViewModel button = new ColorDropDownButtonViewModel(Color.FromRgb(0, 0, 0))
            {
                IsColorPicker = true,
                Command = command,
                LargeImage = this.GetPath(string.Format("{0}.png", image)),
                Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Small,
                Text = text
            };
            return button;
        }

        private SplitButtonViewModel GetSplitButton(string image, string text, ICommand command)
        {
            // The command runs when the main part of the split button is clicked; its menu items
            // are added by the caller.
            SplitButtonViewModel button = new SplitButtonViewModel();
            button.LargeImage = this.GetPath(string.Format("{0}.png", image));
            button.SmallImage = button.LargeImage;
            button.Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Large;
            button.Text = text;
            button.Command = command;
            return button;
        }

        private MenuItemViewModel GetMenuItem(string image, string text, ICommand command, string commandParameter = null)
        {
            MenuItemViewModel item = new MenuItemViewModel()
            {
                IconUrl = this.GetPath(string.Format("{0}.png", image)),
                Text = text,
                Command = command,
                CommandParameter = commandParameter
            };
            return item;
        }

        #endregion

        #region Etc Methods

        public ObservableCollection<ReportGroupViewModel> Reports
        {
            get
            {
                return this.reports;
            }
        }

        /// <summary>
        /// Returns null until the constructor has reached the line that stores the instance.
        /// </summary>
        public static MainViewModel Instance
        {
            get { return instance; }
        }

        private void GenerateDocument()
        {
            // Starts with exactly one page; a later NewDocument replaces it in the same way.
            documents = new ObservableCollection<DocumentViewModel>();
            this.AddDocument(null);
        }

        /// <summary>
        /// Checks that the new state is a known one, then shows the current file name as the title;
        /// a null name shows as "New Document".
        /// </summary>
        private void OnApplicationStateChanged(object sender, EventArgs eventArgs)
        {
            this.SetMode(ApplicationManager.ApplicationState);
            this.Title = ApplicationManager.OpenedFileName;
        }

        private void SetMode(ApplicationState mode)
        {
            // Both known states need no action; any other value throws
            // ArgumentOutOfRangeException.
            switch (mode)
            {
                case ApplicationState.NormalMode:
                case ApplicationState.ReadOnlyMode:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public string Title
        {
            get { return titleName; }
            set
            {
                // The check compares with the raw value before null is replaced. For example,
                // assigning null while the title reads "New Document" still stores that text again
                // and raises the notification.
                if (titleName != value)
                {
                    titleName = value;
                    if (null == titleName) { titleName = "New Document"; }
                    this.OnPropertyChanged("Title");
                }
            }
        }

        public string AppName
        {
            get
            {
                // The build date is formatted as month/day/year; the "/" in a custom format string
                // is replaced by the current culture's date separator.
                return applicationName + " v" + applicationVersion + " Built on " + this.buildDate.ToString("MM/dd/yyyy");
            }
        }

        public ObservableCollection<TabViewModel> Tabs
        {
            get
            {
                return this.tabs;
            }
        }

        public ObservableCollection<ToolboxViewModel> Toolboxs
        {
            get
            {
                return this.toolboxs;
            }
        }

        public bool IsToolboxWindowHidden
        {
            get
            {
                return this.isToolboxWindowHidden;
            }

            // The setter keeps the toggle unchecked while the pane is hidden and dereferences the
            // toggle, so it must not run before GetWindowGroup has built the toggles. The other
            // four window setters follow the same rule.
            set
            {
                if (this.isToolboxWindowHidden != value)
                {
                    this.isToolboxWindowHidden = value;
                    this.toggleButtonToolbox.IsChecked = !value;
                    this.OnPropertyChanged("IsToolboxWindowHidden");
                }
            }
        }
        public bool IsFilterboxWindowHidden
        {
            get
            {
                return this.isFilterboxWindowHidden;
            }

            set
            {
                if (this.isFilterboxWindowHidden != value)
                {
                    this.isFilterboxWindowHidden = value;
                    this.toggleButtonFilterbox.IsChecked = !value;
                    this.OnPropertyChanged("IsFilterboxWindowHidden");
                }
            }
        }
        public bool IsProductInfoWindowHidden
        {
            get
            {
                return this.isProductInfoWindowHidden;
            }

            set
            {
                if (this.isProductInfoWindowHidden != value)
                {
                    this.isProductInfoWindowHidden = value;
                    this.toggleButtonProductInfo.IsChecked = !value;
                    this.OnPropertyChanged("IsProductInfoWindowHidden");
                }
            }
        }
        public bool IsPropertiesWindowHidden
        {
            get
            {
                return this.isPropertiesWindowHidden;
            }

            set
            {
                if (this.isPropertiesWindowHidden != value)
                {
                    this.isPropertiesWindowHidden = value;
                    this.toggleButtonProperties.IsChecked = !value;
                    this.OnPropertyChanged("IsPropertiesWindowHidden");
                }
            }
        }
        public bool IsReportWindowHidden
        {
            get
            {
                return this.isReportWindowHidden;
            }

            set
            {
                if (this.isReportWindowHidden != value)
                {
                    this.isReportWindowHidden = value;
                    this.toggleButtonReport.IsChecked = !value;
                    this.OnPropertyChanged("IsReportWindowHidden");
                }
            }
        }

        public ObservableCollection<FilterToolboxViewModel> FilterToolboxs
        {
            get
            {
                return this.filterToolboxs;
            }
        }

        public ObservableCollection<ButtonViewModel> QuickAccessItems
        {
            get
            {
                return this.quickAccessItems;
            }
        }

        public ObservableCollection<DocumentViewModel> Documents
        {
            get
            {
                return this.documents;
            }
        }

        public TabViewModel SelectedTab
        {
            get
            {
                return this.selectedTab;
            }
            set
            {
                if (this.selectedTab != value)
                {
                    this.selectedTab = value;
                    this.OnPropertyChanged("SelectedTab");
                }
            }
        }

        public ReportGroupViewModel SelectedReportContent
        {
            get
            {
                return this.selectedReportContent;
            }

            set
            {
                if (this.selectedReportContent != value)
                {
                    this.selectedReportContent = value;
                    this.OnPropertyChanged("SelectedReportContent");
                }
            }
        }

        public BaseItemInfo ItemInfo
        {
            get { return this.itemInfo; }
            set
            {
                if (this.itemInfo != value)
                {
                    this.itemInfo = value;
                    this.OnPropertyChanged("ItemInfo");
                }
            }
        }

        public bool IsItemInfoSelected
        {
            get { return this.isItemInfoSelected; }
            set
            {
                if (this.isItemInfoSelected != value)
                {
                    this.isItemInfoSelected = value;
                    this.OnPropertyChanged("IsItemInfoSelected");
                }
            }
        }

        public bool IsPropertyInfoSelected
        {
            get { return this.isPropertyInfoSelected; }
            set
            {
                if (this.isPropertyInfoSelected != value)
                {
                    this.isPropertyInfoSelected = value;
                    this.OnPropertyChanged("IsPropertyInfoSelected");
                }
            }
        }

        public bool IsDiagramSelected
        {
            get { return this.isDiagramSelected; }
            set
            {
                if (this.isDiagramSelected != value)
                {
                    this.isDiagramSelected = value;
                    this.OnPropertyChanged("IsDiagramSelected");
                }
            }
        }
        public bool IsReportSelected
        {
            get { return this.isReportSelected; }
            set
            {
                if (this.isReportSelected != value)
                {
                    this.isReportSelected = value;
                    this.OnPropertyChanged("IsReportSelected");
                }
            }
        }
        public DocumentViewModel SelectedDocument
        {
            get
            {
                return this.selectedDocument;
            }
            set
            {
                if (this.selectedDocument != value)
                {
                    this.selectedDocument = value;
                    this.OnPropertyChanged("SelectedDocument");
                }
            }
        }

        public ToolboxViewModel SelectedToolboxItem
        {
            get { return this.selectedToolboxItem; }
            set
            {
                if (this.selectedToolboxItem != value)
                {
                    this.selectedToolboxItem = value;
                    this.OnPropertyChanged("SelectedToolboxItem");
                }
            }
        }

        public FilterToolboxViewModel SelectedFilterToolboxItem
        {
            get
            {
                return this.selectedFilterToolboxItem;
            }

            set
            {
                if (this.selectedFilterToolboxItem != value)
                {
                    this.selectedFilterToolboxItem = value;
                    this.OnPropertyChanged("SelectedFilterToolboxItem");
                }
            }
        }

        public ObservableCollection<RecentDataItem> RecentFiles { get { return recentFiles; } }
        public ObservableCollection<RecentDataItem> RecentDirs { get { return recentDirs; } }
        public RecentDataItem SelectedRecentFile
        {
            get { return selectedRecentFile; }
            set
            {
                if (value != this.selectedRecentFile)
                {
                    selectedRecentFile = value;
                    this.OnPropertyChanged("SelectedRecentFile");
                }
            }
        }
        public RecentDataItem SelectedRecentDir
        {
            get { return selectedRecentDir; }
            set
            {
                if (value != this.selectedRecentDir)
                {
                    selectedRecentDir = value;
                    this.OnPropertyChanged("SelectedRecentDir");
                }
            }
        }

        public ObservableCollection<SampleDataItem> SampleFiles { get { return sampleFiles; } }
        public SampleDataItem SelectedSampleFile
        {
            get { return selectedSampleFile; }
            set
            {
                if (value != this.selectedSampleFile)
                {
                    selectedSampleFile = value;
                    this.OnPropertyChanged("SelectedSampleFile");
                }
            }
        }

        /// <summary>
        /// The new page gets the current gallery link type and a name based on the count. With two
        /// pages open it is "New document 3"; after removing one of two pages, the next page is
        /// "New document 2" again.
        /// </summary>
        public void AddDocument(DocumentViewModel sender)
        {
            DocumentViewModel document = new DocumentViewModel(this);
            this.UpdateDiagramLinkTypeInDocument(this.linkTypeSelectedIndex, document);

            document.Header = "New document " + (documents.Count + 1).ToString();
            document.IsSelected = true;

            if (null != sender)
            {
                // The new page goes right after sender; a sender that is not in the list gives
                // IndexOf -1, so the page is inserted at position 0.
                var index = this.Documents.IndexOf(sender) + 1;
                this.Documents.Insert(index, document);
            }
            else
            {
                this.Documents.Add(document);
            }
        }

        public void RemoveAllDocument()
        {
            // Walking backwards keeps the indices still to be visited valid after each RemoveAt;
            // each page leaves the collection before it is disposed.
            for (var i = documents.Count - 1; i >= 0; i--)
            {

                DocumentViewModel doc = documents.ElementAt(i);
                documents.RemoveAt(i);
                doc.Dispose();
            }

        }

        public void RemoveDocument(DocumentViewModel documentItem)
        {
            // The page is disposed even when it was not in the collection.
            documents.Remove(documentItem);
            documentItem.Dispose();
        }

        private string GetPath(string fileName)
        {
            // For example, "menu/save.png" becomes
            // "/NetworkDesignTool;component/View/Images/menu/save.png".
            return string.Format(format, fileName);
        }



        /// <summary>
        /// Rebuilds both lists from the stored recent documents: files keep their stored order, and
        /// folders appear once each, in the order of their first file.
        /// </summary>
        private void GenerateRecentFileItems()
        {
            this.recentFiles = new ObservableCollection<RecentDataItem>();
            this.recentDirs = new ObservableCollection<RecentDataItem>();
            ArrayList recentList = Singleton<RecentDocuments>.Instance.LoadRecentDocuments();


            foreach (var path in recentList)
            {
                // Each stored entry is cast to string, so a non-string entry throws here.
                FileInfo fileInfo = new System.IO.FileInfo((string)path);
                this.recentFiles.Add(new RecentDataItem(fileInfo.Name, fileInfo.FullName));

                // A folder is added only once. For example, paths in folders a, b and a again give
                // the folder list [a, b].
                RecentDataItem dirItem = recentDirs.FirstOrDefault(n => { return n.FullPath == fileInfo.DirectoryName; });
                if (dirItem == null)
                {
                    dirItem = new RecentDataItem(fileInfo.Directory.Name, fileInfo.DirectoryName);
                    recentDirs.Add(dirItem);
                }
            }
        }

        /// <summary>
        /// Each sample has a key name, a localized title and description, and a background colour
        /// given as an ARGB hex string.
        /// </summary>
        private void GenerateSampleFileItems()
        {
            this.sampleFiles = new ObservableCollection<SampleDataItem>();

            SampleDataItem sampleItem = new SampleDataItem("Bank", Resources.Bank);
            sampleItem.Description = Resources.Bank_Description;
            sampleItem.BgColor = "#FFBC214B"; // Color
            this.sampleFiles.Add(sampleItem);

            sampleItem = new SampleDataItem("City Surveillance", Resources.City_Surveillance);
            sampleItem.Description = Resources.City_Description;
            sampleItem.BgColor = "#FF21B8BC"; // Color
            this.sampleFiles.Add(sampleItem);

            sampleItem = new SampleDataItem("Education", Resources.Education);
            sampleItem.Description = Resources.Education_Description;
            sampleItem.BgColor = "#FFA300AB"; // Color
            this.sampleFiles.Add(sampleItem);

            sampleItem = new SampleDataItem("Factory", Resources.Factory);
            sampleItem.Description = Resources.Factory_Description;
            sampleItem.BgColor = "#FFDCB016"; // Color
            this.sampleFiles.Add(sampleItem);

            sampleItem = new SampleDataItem("Retail", Resources.Retail);
            sampleItem.Description = Resources.Retail_Description;
            sampleItem.BgColor = "#FF006AC1"; // Color
            this.sampleFiles.Add(sampleItem);

        }

        public string PaneHeader_Diagram { get; set; }
        public string PaneHeader_FilterToolbox { get; set; }
        public string PaneHeader_Toolbox { get; set; }
        public string PaneHeader_Properties { get; set; }
        public string PaneHeader_ProductInfo { get; set; }
        public string PaneHeader_Report { get; set; }
        /// <summary>
        /// Fills the six pane headers from localized resources; they are read once and never raise
        /// change notifications.
        /// </summary>
        private void InitializePaneHeader()
        {
            PaneHeader_Diagram = Resources.Diagram;
            PaneHeader_FilterToolbox = Resources.Filter_Toolbox;
            PaneHeader_Toolbox = Resources.Toolbox;
            PaneHeader_Properties = Resources.Properties;
            PaneHeader_ProductInfo = Resources.ProductInfo;
            PaneHeader_Report = Resources.Report;
        }
        #endregion
    }
}
