/*
 * Turns one folder's HTML, CSS and JavaScript files into line-by-line editors, previews the result
 * in a WebView2 control, and packs the folder into a zip file. directoryOpen reads each source
 * file and its matching *_settings.txt into lists, then builds one AvalonEdit TextEditor per line,
 * registered under an indexed name ("htmlEditArea0", "htmlEditArea1", ...). A settings line of
 * "true" makes that source line editable; every other line stays read-only. Save, code check and
 * the other save paths find the editors again by those names or by panel order and join their text
 * with newlines. The Enter key is blocked and pasted newlines are refused, so each editor always
 * holds exactly one file line and the line-to-settings mapping stays aligned. WebView2 starts with
 * or without web security, depending on a setting read once at startup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using jsEditor.Properties;
using Microsoft.Web.WebView2.Core;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.Win32;

namespace jsEditor
{
    public partial class MainWindow : Window
    {
        private string appName = "Webコンテンツ制作支援システム";     // アプリケーション名
        /// <summary>
        /// Folder picked in directoryOpen; later used as the root for the six file paths, the
        /// window title and the zip source.
        /// </summary>
        private string directory;       // ディレクトリパス

        /// <summary>
        /// Full paths of the three edited files. They are null until a folder opens successfully,
        /// are set back to null when opening fails, and can be replaced by a "save as" path.
        /// </summary>
        private string htmlFileName;        // htmlファイル名
        private string cssFileName;         // cssファイル名
        private string jsFileName;          // jsファイル名

        /// <summary>
        /// Full paths of the per-line permission files. The file names are fixed, unlike the source
        /// file names, which come from Settings.
        /// </summary>
        private string htmlSettingsFileName;        // html_settings.txt　ファイルパス
        private string cssSettingsFileName;         // css_settings.txt　ファイルパス
        private string jsSettingsFileName;          // js_settings.txt　ファイルパス

        //メタ情報
        private List<string> htmlTextList = new List<string>();        // html.txt
        private List<string> cssTextList = new List<string>();         // css.txt
        private List<string> jsTextList = new List<string>();          // js.txt

        /// <summary>
        /// One entry per line of the matching source file, in the same order. Only the exact string
        /// "true" makes that line editable, so "True", " true" or an empty line all mean read-only.
        /// </summary>
        private List<string> htmlSettingsList = new List<string>();     // html_settings.txt
        private List<string> cssSettingsList = new List<string>();      // css_settings.txt
        private List<string> jsSettingsList = new List<string>();       // js_settings.txt

        /// <summary>
        /// Set only when the name is confirmed with nameInputButton. They stay null before that,
        /// and the zip file name is built from them.
        /// </summary>
        private string studentName;     // 学生の名前
        private string studentNumber;   // 学生の学籍番号

        /// <summary>
        /// Number of editors ever registered per language. They grow on every open and are never
        /// reset, so each count is at least one more than the highest index registered so far. The
        /// unregister loops in directoryOpen rely on that to reach every old name.
        /// </summary>
        private int htmlElementCount;
        private int cssElementCount;
        private int jsElementCount;

        /// <summary>
        /// Rebuilt from empty by each codeCheck run and handed to CodeCheckWindow as its text.
        /// </summary>
        private string codeCheckMessage = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainWindow()
        {
            // Every named control used below comes from the XAML and exists only after this call.
            InitializeComponent();

            // CORSの無効化
            disableCorsCheckBox.IsChecked = Settings.Default.enableCors;
            // The setting is read once here and picks which WebView2 environment is created.
            // Toggling the checkbox later only saves the setting, so a change takes effect at the
            // next start.
            if (disableCorsCheckBox.IsChecked == true)
            {
                InitializeAsyncDisableCors();
                MessageBox.Show("CORSが無効化されています", appName, MessageBoxButton.OK, MessageBoxImage.Information);

            }
            else
            {
                InitializeAsync();
            }

            // 著作権情報を記載する
            System.Reflection.AssemblyCopyrightAttribute copyrightAttribute = (System.Reflection.AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(
                System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyCopyrightAttribute));
            copyright.Text = copyrightAttribute.Copyright;

            // UI制御
            saveUpdateButton1.IsEnabled = false;
            // These controls act on an opened folder (save, check, zip, name entry, reload), so
            // they start disabled. directoryOpen enables them once its try block reaches the end.
            codeCheckButton1.IsEnabled = false;
            zipCompress.IsEnabled = false;
            nameTextBox.IsEnabled = false;
            classNumberTextBox.IsEnabled = false;
            nameInput.IsEnabled = false;
            refreshButton.IsEnabled = false;
            saveMenuItem.IsEnabled = false;

            // htmlファイル名を表示
            htmlTextBlock.Text += " (" + Settings.Default.htmlFile + ")";

            // cssファイル名を表示
            cssTextBlock.Text += " (" + Settings.Default.cssFile + ")";

            // jsファイル名を表示
            jsTextBlock.Text += " (" + Settings.Default.jsFile + ")";
        }

        /// <summary>
        /// WebView2の初期化
        /// </summary>
        private async void InitializeAsync()
        {
            // Passing null uses the default environment. This is async void, so the constructor
            // does not wait for it, and webView.CoreWebView2 stays null until the await finishes.
            // Every Navigate call in this class depends on that.
            await webView.EnsureCoreWebView2Async(null);
        }

        /// <summary>
        /// WebView2の初期化（CORS無効化）
        /// </summary>
        private async void InitializeAsyncDisableCors()
        {
            // The option string is passed as a browser command-line argument, which turns off
            // same-origin checks in the preview. The environment is created before the control is
            // initialised because EnsureCoreWebView2Async accepts an environment only on its first
            // call.
            CoreWebView2EnvironmentOptions options = new CoreWebView2EnvironmentOptions("--disable-web-security");
            CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(null, null, options);
            await webView.EnsureCoreWebView2Async(environment);
        }

        /// <summary>
        /// ディレクトリを開く
        /// </summary>
        private void directoryOpen()
        {
            // Picks a folder, reloads all six files from it, and rebuilds the three editor columns
            // and line-number columns. Any exception inside the try, such as a missing file or too
            // few settings lines, clears the view and leaves nothing that can be saved back to the
            // failed folder.
            var dialog = new CommonOpenFileDialog();

            // フォルダ選択状態にする
            dialog.IsFolderPicker = true;

            // 初期フォルダの指定
            if (Settings.Default.directoryPath == "")
            {
                // ディレクトリパスの設定がない場合はドキュメントを表示する
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                // directoryPath holds the parent of the last opened folder. For example, opening
                // C:\work\site stores C:\work\, so the next dialog starts one level above the
                // folder and sibling folders are easy to pick. windowClosing clears it to "",
                // which sends the dialog back to Documents.
                dialog.InitialDirectory = Settings.Default.directoryPath;
            }

            // Cancelling the dialog changes nothing. The current editors, paths and button states
            // stay as they were.
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                // The order below matters. Old editors must be removed and their names
                // unregistered before the new ones register the same names, and the lists must be
                // cleared before the files are read into them.
                try
                {
                    /***************** ディレクトリ対象を選択して開く処理 *****************/

                    // ディレクトリの取得
                    directory = dialog.FileName;

                    // htmlの親ディレクトリのパスを保存
                    Settings.Default.directoryPath = directory.Substring(0, directory.LastIndexOf("\\") + 1);
                    // Saved immediately, so the start folder is remembered even if the rest of the
                    // open fails.
                    Settings.Default.Save(); // 変更内容を保存


                    // ファイル名の作成
                    htmlFileName = directory + "\\" + Settings.Default.htmlFile;
                    // The source file names come from Settings (changed in SettingsWindow), so the
                    // same code can open folders whose files use other names.
                    cssFileName = directory + "\\" + Settings.Default.cssFile;
                    jsFileName = directory + "\\" + Settings.Default.jsFile;

                    // 設定ファイルの作成
                    htmlSettingsFileName = directory + "\\html_settings.txt";
                    // Each language has a permission file with the same number of lines as its
                    // source file.
                    cssSettingsFileName = directory + "\\css_settings.txt";
                    jsSettingsFileName = directory + "\\js_settings.txt";

                    // 記者パネルの削除
                    htmlEditorPanel.Children.RemoveRange(0, htmlEditorPanel.Children.Count);
                    // RemoveRange(0, Count) empties each panel whether it held 0 or n children,
                    // including the trailing blank number block added at the end of each build.
                    cssEditorPanel.Children.RemoveRange(0, cssEditorPanel.Children.Count);
                    jsEditorPanel.Children.RemoveRange(0, jsEditorPanel.Children.Count);

                    // 行番号パネルの削除
                    htmlLineNumberPanel.Children.RemoveRange(0, htmlLineNumberPanel.Children.Count);
                    cssLineNumberPanel.Children.RemoveRange(0, cssLineNumberPanel.Children.Count);
                    jsLineNumberPanel.Children.RemoveRange(0, jsLineNumberPanel.Children.Count);

                    // 名前の重複防止
                    for (int i = 0; i < htmlElementCount; i++)
                    {
                        // Removing a child from a panel does not remove its registered name.
                        // RegisterName throws on a duplicate, so "htmlEditArea0" and the rest must
                        // be released before this open registers them again. FindName is checked
                        // first because UnregisterName on a name that is not registered also
                        // throws.
                        if (htmlEditorPanel.FindName("htmlEditArea" + i) != null)
                        {
                            htmlEditorPanel.UnregisterName("htmlEditArea" + i);
                        }
                    }
                    for (int i = 0; i < cssElementCount; i++)
                    {
                        if (cssEditorPanel.FindName("cssEditArea" + i) != null)
                        {
                            cssEditorPanel.UnregisterName("cssEditArea" + i);
                        }
                    }
                    for (int i = 0; i < jsElementCount; i++)
                    {
                        if (jsEditorPanel.FindName("jsEditArea" + i) != null)
                        {
                            jsEditorPanel.UnregisterName("jsEditArea" + i);
                        }
                    }

                    // Without clearing, the newly read lines would be appended after the previous
                    // folder's lines and the indexes would no longer match the new editors.
                    htmlTextList.Clear();
                    cssTextList.Clear();
                    jsTextList.Clear();
                    htmlSettingsList.Clear();
                    cssSettingsList.Clear();
                    jsSettingsList.Clear();

                    // html.txt
                    string htmlData = "";
                    // ReadLine drops the line terminator, so a file "a\r\nb\r\n" becomes
                    // ["a","b"]. A trailing newline adds no extra entry. A missing file makes the
                    // StreamReader constructor throw, and control goes straight to the catch
                    // block.
                    using (StreamReader sr = new StreamReader(htmlFileName,
                        Encoding.UTF8))
                    {

                        while ((htmlData = sr.ReadLine()) != null)
                        {
                            htmlTextList.Add(htmlData);
                        }
                    }

                    // css.txt
                    string cssData = "";
                    using (StreamReader sr2 = new StreamReader(cssFileName,
                        Encoding.UTF8))
                    {

                        while ((cssData = sr2.ReadLine()) != null)
                        {
                            cssTextList.Add(cssData);
                        }
                    }

                    // js.txt
                    string jsData = "";
                    using (StreamReader sr3 = new StreamReader(jsFileName,
                        Encoding.UTF8))
                    {

                        while ((jsData = sr3.ReadLine()) != null)
                        {
                            jsTextList.Add(jsData);
                        }
                    }

                    // html_settings.txt
                    string htmlSettingsFileData = "";
                    // The settings files are read here, before the File.Exists test below. A
                    // missing settings file therefore throws at this point and is handled by the
                    // catch block.
                    using (StreamReader sr6 = new StreamReader(htmlSettingsFileName,
                        Encoding.UTF8))
                    {

                        while ((htmlSettingsFileData = sr6.ReadLine()) != null)
                        {
                            htmlSettingsList.Add(htmlSettingsFileData);
                        }
                    }

                    // css_settings.txt
                    string cssSettingsFileData = "";
                    using (StreamReader sr7 = new StreamReader(cssSettingsFileName,
                        Encoding.UTF8))
                    {

                        while ((cssSettingsFileData = sr7.ReadLine()) != null)
                        {
                            cssSettingsList.Add(cssSettingsFileData);
                        }
                    }

                    // js_settings.txt
                    string jsSettingsFileData = "";
                    using (StreamReader sr8 = new StreamReader(jsSettingsFileName,
                        Encoding.UTF8))
                    {

                        while ((jsSettingsFileData = sr8.ReadLine()) != null)
                        {
                            jsSettingsList.Add(jsSettingsFileData);
                        }
                    }

                    // 3つともあるかの判定
                    if (File.Exists(htmlSettingsFileName) && File.Exists(cssSettingsFileName) && File.Exists(jsSettingsFileName))
                    {
                        // 初期設定　HTML
                        int lineCount;
                        // One editor and one line-number block per source line. lineCount is both
                        // the name suffix and the index into htmlSettingsList, so the settings
                        // file needs at least as many lines as the HTML file. If it has fewer, the
                        // index throws and the whole open is rolled back by the catch.
                        for (lineCount = 0; lineCount < htmlTextList.Count; lineCount++)
                        {
                            // TextEditor編集パネル
                            TextEditor htmlEditElement = new TextEditor()
                            {
                                Name = "htmlEditArea" + lineCount,
                                Text = htmlTextList[lineCount],
                                HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden,
                                VerticalScrollBarVisibility = ScrollBarVisibility.Hidden,
                                FontSize = 16,
                                Options =
                                {
                                    ShowSpaces=true,    // スペースの可視化
                                    ShowTabs=true       // Tabの可視化
                                },
                                SyntaxHighlighting =
                                    HighlightingManager.Instance.GetDefinition("HTML"), // ハイライト
                                Margin = new Thickness(3, 0, 0, 0),     // マージンの設定
                                FontFamily = new System.Windows.Media.FontFamily("Consolas"),   // 通常のフォントを使用すると苗字の2文字目以降が表示されないため使用する  
                            };

                            // メニューコマンドの作成
                            ContextMenu htmlTextEditorContextMenu = new ContextMenu();
                            htmlTextEditorContextMenu.Items.Clear();
                            htmlTextEditorContextMenu.Items.Add(new MenuItem { Header = "コピー", Command = ApplicationCommands.Copy });
                            htmlTextEditorContextMenu.Items.Add(new MenuItem { Header = "切り取り", Command = ApplicationCommands.Cut });
                            htmlTextEditorContextMenu.Items.Add(new MenuItem { Header = "貼り付け", Command = ApplicationCommands.Paste });
                            htmlTextEditorContextMenu.Items.Add(new Separator());
                            htmlTextEditorContextMenu.Items.Add(new MenuItem { Header = "元に戻す", Command = ApplicationCommands.Undo });
                            htmlTextEditorContextMenu.Items.Add(new MenuItem { Header = "やり直し", Command = ApplicationCommands.Redo });
                            htmlEditElement.ContextMenu = htmlTextEditorContextMenu;

                            // Counts every registration, even across opens, so the unregister loop
                            // at the next open covers this name.
                            htmlElementCount++;     // TextEditorの最後尾の行数を保存
                            // Registers the name in the enclosing name scope. This lets
                            // saveUpdateButton and codeCheck get the editor for line i back by
                            // building the name "htmlEditArea" + i.
                            htmlEditorPanel.RegisterName(htmlEditElement.Name, htmlEditElement);    // 名前空間に登録

                            // 行番号のブロック
                            TextBlock lineNumberBlock = new TextBlock()
                            {
                                Text = (lineCount + 1).ToString(), // 行番号
                                FontSize = 16,
                                FontFamily = new System.Windows.Media.FontFamily("Consolas"), // 通常のフォントを使用すると苗字の2文字目以降が表示されないため使用する  
                            };


                            // 編集不可の場合は背景の色を変更して編集できないようにする
                            TextEditor _htmlElement = (TextEditor)htmlEditorPanel.FindName("htmlEditArea" + lineCount);
                            // Looks up the editor that was just registered. The key handler and
                            // the read-only state are applied only when this lookup returns it.
                            if (_htmlElement != null)
                            {
                                // Attached to every line, editable or not. A newline typed into
                                // one editor would turn one line into two on save, and every later
                                // line would then be paired with the wrong settings entry at the
                                // next open.
                                _htmlElement.PreviewKeyDown += new KeyEventHandler(htmlPanelElements_PreviewKeyDown);   // 改行を無効にする

                                // Only the exact string "true" makes the line editable. Editable
                                // lines get an AliceBlue background on both the editor and its
                                // number block, so the two columns show the same rows highlighted.
                                if (htmlSettingsList[lineCount] == "true")
                                {
                                    // 編集可
                                    _htmlElement.IsReadOnly = false;
                                    _htmlElement.Background = Brushes.AliceBlue;
                                    lineNumberBlock.Background = Brushes.AliceBlue;

                                    // 貼り付けコマンドを上書きして改行を含む文章は貼り付けない対応とする
                                    foreach (System.Windows.Input.CommandBinding item in htmlEditElement.TextArea.CommandBindings)
                                    {
                                        // Hooks the TextArea's built-in Paste binding rather than
                                        // adding a new one. pasteCommandBinding_PreviewCanExecute
                                        // can then refuse multi-line clipboard text before
                                        // AvalonEdit inserts it. The loop stops at the first Paste
                                        // binding found.
                                        if (item.Command == ApplicationCommands.Paste)
                                        {
                                            item.PreviewCanExecute += new CanExecuteRoutedEventHandler(pasteCommandBinding_PreviewCanExecute);
                                            break;
                                        }
                                    }


                                }
                                else
                                {
                                    // 編集不可
                                    _htmlElement.IsReadOnly = true;
                                }

                            }

                            // 編集パネルの追加
                            htmlEditorPanel.Children.Add(htmlEditElement);

                            // 行番号パネルの追加
                            htmlLineNumberPanel.Children.Add(lineNumberBlock);

                        }

                        // 存在する分の行番号のブロック
                        TextBlock htmlLineCount = new TextBlock();
                        // Adds one blank row after the numbered rows. The number column therefore
                        // holds one more child than the editor column.
                        htmlLineCount.Text = ""; // 行番号
                        htmlLineCount.FontSize = 16;
                        htmlLineNumberPanel.Children.Add(htmlLineCount);



                        /***************** 初期設定　CSS *****************/
                        for (lineCount = 0; lineCount < cssTextList.Count; lineCount++)
                        {
                            // TextEditor編集パネル
                            TextEditor cssEditElement = new TextEditor()
                            {
                                Name = "cssEditArea" + lineCount,
                                Text = cssTextList[lineCount],
                                HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden,
                                VerticalScrollBarVisibility = ScrollBarVisibility.Hidden,
                                FontSize = 16,
                                Options =
                                {
                                    ShowSpaces=true,    // スペースの可視化
                                    ShowTabs=true       // Tabの可視化
                                },
                                SyntaxHighlighting =
                                    HighlightingManager.Instance.GetDefinition("CSS"),　// ハイライト
                                Margin = new Thickness(3, 0, 0, 0),     // マージンの設定
                                FontFamily = new System.Windows.Media.FontFamily("Consolas"),   // 通常のフォントを使用すると苗字の2文字目以降が表示されないため使用する  
                            };

                            // メニューコマンドの作成
                            ContextMenu cssTextEditorContextMenu = new ContextMenu();
                            // Each editor gets its own menu instance wired to the standard routed
                            // commands, so the commands act on the editor whose menu was opened.
                            cssTextEditorContextMenu.Items.Clear();
                            cssTextEditorContextMenu.Items.Add(new MenuItem { Header = "コピー", Command = ApplicationCommands.Copy });
                            cssTextEditorContextMenu.Items.Add(new MenuItem { Header = "切り取り", Command = ApplicationCommands.Cut });
                            cssTextEditorContextMenu.Items.Add(new MenuItem { Header = "貼り付け", Command = ApplicationCommands.Paste });
                            cssTextEditorContextMenu.Items.Add(new Separator());
                            cssTextEditorContextMenu.Items.Add(new MenuItem { Header = "元に戻す", Command = ApplicationCommands.Undo });
                            cssTextEditorContextMenu.Items.Add(new MenuItem { Header = "やり直し", Command = ApplicationCommands.Redo });
                            cssEditElement.ContextMenu = cssTextEditorContextMenu;

                            // Same scheme as the HTML loop: the counter keeps growing across
                            // opens, and the name "cssEditArea" + index is what saving and
                            // checking look up.
                            cssElementCount++;     // TextEditorの最後尾の行数を保存
                            cssEditorPanel.RegisterName(cssEditElement.Name, cssEditElement);    // 名前空間に登録

                            // 行番号のブロック
                            TextBlock cssLineNumberBlock = new TextBlock()
                            {
                                Text = (lineCount + 1).ToString(), // 行番号
                                FontSize = 16,
                                FontFamily = new System.Windows.Media.FontFamily("Consolas"), // 通常のフォントを使用すると苗字の2文字目以降が表示されないため使用する  
                            };


                            // 編集不可の場合は背景の色を変更して編集できないようにする
                            TextEditor _cssElement = (TextEditor)htmlEditorPanel.FindName("cssEditArea" + lineCount);
                            // The CSS editors are registered on cssEditorPanel but looked up here
                            // through htmlEditorPanel.FindName. The handler and read-only setup
                            // run only when that lookup returns non-null.
                            if (_cssElement != null)
                            {
                                _cssElement.PreviewKeyDown += new KeyEventHandler(cssPanelElements_PreviewKeyDown);   // 改行を無効にする

                                // cssSettingsList must have at least as many lines as cssTextList.
                                // "true" gives an editable, highlighted line; anything else gives
                                // a read-only line.
                                if (cssSettingsList[lineCount] == "true")
                                {
                                    // 編集可
                                    _cssElement.IsReadOnly = false;
                                    _cssElement.Background = Brushes.AliceBlue;
                                    cssLineNumberBlock.Background = Brushes.AliceBlue;

                                    // 貼り付けコマンドを上書きして改行を含む文章は貼り付けない対応とする
                                    foreach (System.Windows.Input.CommandBinding item in cssEditElement.TextArea.CommandBindings)
                                    {
                                        if (item.Command == ApplicationCommands.Paste)
                                        {
                                            item.PreviewCanExecute += new CanExecuteRoutedEventHandler(pasteCommandBinding_PreviewCanExecute);
                                            break;
                                        }
                                    }


                                }
                                else
                                {
                                    // 編集不可
                                    _cssElement.IsReadOnly = true;
                                }

                            }


                            // 編集パネルの追加
                            cssEditorPanel.Children.Add(cssEditElement);

                            // 行番号パネルの追加
                            cssLineNumberPanel.Children.Add(cssLineNumberBlock);

                        }

                        // 存在する分の行番号のブロック
                        TextBlock cssLineCount = new TextBlock();
                        // Same trailing blank number block as the HTML column.
                        cssLineCount.Text = ""; // 行番号
                        cssLineCount.FontSize = 16;
                        cssLineNumberPanel.Children.Add(cssLineCount);




                        /***************** 初期設定　JavaScript *****************/
                        for (lineCount = 0; lineCount < jsTextList.Count; lineCount++)
                        {
                            // TextEditor編集パネル
                            TextEditor jsEditElement = new TextEditor()
                            {
                                Name = "jsEditArea" + lineCount,
                                Text = jsTextList[lineCount],
                                HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden,
                                VerticalScrollBarVisibility = ScrollBarVisibility.Hidden,
                                FontSize = 16,
                                Options =
                                {
                                    ShowSpaces=true,    // スペースの可視化
                                    ShowTabs=true       // Tabの可視化
                                },
                                SyntaxHighlighting =
                                    HighlightingManager.Instance.GetDefinition("JavaScript"),　// ハイライト
                                Margin = new Thickness(3, 0, 0, 0),     // マージンの設定
                                FontFamily = new System.Windows.Media.FontFamily("Consolas"),   // 通常のフォントを使用すると苗字の2文字目以降が表示されないため使用する  
                            };

                            // メニューコマンドの作成
                            ContextMenu jsTextEditorContextMenu = new ContextMenu();
                            jsTextEditorContextMenu.Items.Clear();
                            jsTextEditorContextMenu.Items.Add(new MenuItem { Header = "コピー", Command = ApplicationCommands.Copy });
                            jsTextEditorContextMenu.Items.Add(new MenuItem { Header = "切り取り", Command = ApplicationCommands.Cut });
                            jsTextEditorContextMenu.Items.Add(new MenuItem { Header = "貼り付け", Command = ApplicationCommands.Paste });
                            jsTextEditorContextMenu.Items.Add(new Separator());
                            jsTextEditorContextMenu.Items.Add(new MenuItem { Header = "元に戻す", Command = ApplicationCommands.Undo });
                            jsTextEditorContextMenu.Items.Add(new MenuItem { Header = "やり直し", Command = ApplicationCommands.Redo });
                            jsEditElement.ContextMenu = jsTextEditorContextMenu;

                            // Counter for the "jsEditArea" names. Like the other two, it is never
                            // reset.
                            jsElementCount++;     // TextEditorの最後尾の行数を保存
                            jsEditorPanel.RegisterName(jsEditElement.Name, jsEditElement);    // 名前空間に登録

                            // 行番号のブロック
                            TextBlock jsLineNumberBlock = new TextBlock()
                            {
                                Text = (lineCount + 1).ToString(), // 行番号
                                FontSize = 16,
                                FontFamily = new System.Windows.Media.FontFamily("Consolas"), // 通常のフォントを使用すると苗字の2文字目以降が表示されないため使用する  
                            };

                            // 編集不可の場合は背景の色を変更して編集できないようにする
                            TextEditor _jsElement = (TextEditor)htmlEditorPanel.FindName("jsEditArea" + lineCount);
                            // Same pattern as the CSS lookup: the editor was registered on
                            // jsEditorPanel and is looked up through htmlEditorPanel.FindName.
                            if (_jsElement != null)
                            {
                                _jsElement.PreviewKeyDown += new KeyEventHandler(jsPanelElements_PreviewKeyDown);   // 改行を無効にする

                                // Per-line permission from js_settings.txt, applied the same way
                                // as for HTML and CSS.
                                if (jsSettingsList[lineCount] == "true")
                                {
                                    // 編集可
                                    _jsElement.IsReadOnly = false;
                                    _jsElement.Background = Brushes.AliceBlue;
                                    jsLineNumberBlock.Background = Brushes.AliceBlue;

                                    // 貼り付けコマンドを上書きして改行を含む文章は貼り付けない対応とする
                                    foreach (System.Windows.Input.CommandBinding item in jsEditElement.TextArea.CommandBindings)
                                    {
                                        if (item.Command == ApplicationCommands.Paste)
                                        {
                                            item.PreviewCanExecute += new CanExecuteRoutedEventHandler(pasteCommandBinding_PreviewCanExecute);
                                            break;
                                        }
                                    }

                                }
                                else
                                {
                                    // 編集不可
                                    _jsElement.IsReadOnly = true;
                                }

                            }

                            // 編集パネルの追加
                            jsEditorPanel.Children.Add(jsEditElement);

                            // 行番号パネルの追加
                            jsLineNumberPanel.Children.Add(jsLineNumberBlock);
                        }

                        // 存在する分の行番号のブロック
                        TextBlock jsLineCount = new TextBlock();
                        jsLineCount.Text = ""; // 行番号
                        jsLineCount.FontSize = 16;
                        jsLineNumberPanel.Children.Add(jsLineCount);

                    }
                    else
                    {
                        // html_settings.txt、css_settings.txt、js_settings.txtのいずれかが存在しない場合
                        MessageBox.Show("設定ファルが存在しないため開くことができません", appName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }

                    // Shows the local path in the URL box and loads it into the preview. Navigate
                    // needs CoreWebView2 to be ready, so it depends on the async start-up having
                    // finished. Otherwise the call throws and the catch block treats the folder as
                    // unopenable.
                    urlTextBox.Text = htmlFileName;
                    webView.CoreWebView2.Navigate(urlTextBox.Text);

                    // Reaching this point means every read and build step succeeded, so the
                    // folder-dependent controls are turned on.
                    saveUpdateButton1.IsEnabled = true;
                    codeCheckButton1.IsEnabled = true;
                    zipCompress.IsEnabled = true;
                    nameTextBox.IsEnabled = true;
                    classNumberTextBox.IsEnabled = true;
                    nameInput.IsEnabled = true;
                    refreshButton.IsEnabled = true;
                    saveMenuItem.IsEnabled = true;
                    // The title shows the full folder path before the application name.
                    this.Title = directory + " - " + appName;
                }
                catch (Exception)
                {
                    // ディレクトリが存在しない場合
                    MessageBox.Show(directory + "\nは開くことができません", appName, MessageBoxButton.OK, MessageBoxImage.Warning);

                    // 画面表示を初期化する
                    htmlEditorPanel.Children.RemoveRange(0, htmlEditorPanel.Children.Count);
                    // Same reset as at the start of the open, so a partly built folder never stays
                    // on screen.
                    cssEditorPanel.Children.RemoveRange(0, cssEditorPanel.Children.Count);
                    jsEditorPanel.Children.RemoveRange(0, jsEditorPanel.Children.Count);

                    htmlLineNumberPanel.Children.RemoveRange(0, htmlLineNumberPanel.Children.Count);
                    cssLineNumberPanel.Children.RemoveRange(0, cssLineNumberPanel.Children.Count);
                    jsLineNumberPanel.Children.RemoveRange(0, jsLineNumberPanel.Children.Count);

                    // The unregister loops are not repeated here. Names registered before the
                    // failure stay registered, and the next open releases them through the element
                    // counters.
                    htmlTextList.Clear();
                    cssTextList.Clear();
                    jsTextList.Clear();
                    htmlSettingsList.Clear();
                    cssSettingsList.Clear();
                    jsSettingsList.Clear();

                    // 開けなかったフォルダのファイルを空のパネルで上書きしないように、保存先と保存・再読込ボタンを開く前の状態に戻す
                    htmlFileName = cssFileName = jsFileName = null;
                    // Save and reload are turned off. If another save path is used, saveState sees
                    // the null file names and asks for a path instead of writing to the failed
                    // folder. The other buttons keep whatever state they had.
                    saveUpdateButton1.IsEnabled = false;
                    refreshButton.IsEnabled = false;

                    this.Title = appName;
                }
            }
        }

        /// <summary>
        /// "ファイルを開く"のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void directoryOpenButton(object sender, RoutedEventArgs e)
        {
            // Shares the open logic with the File > Open command handler below.
            directoryOpen();

        }

        /// <summary>
        /// 貼り付けするテキストに改行がある場合に貼り付けを無効にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pasteCommandBinding_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Runs before each paste on an editable line and reads the clipboard itself, because
            // the event does not carry the text.
            System.Windows.IDataObject data = System.Windows.Clipboard.GetDataObject();
            if (data != null)
            {
                try
                {
                    // A clipboard without text makes GetData return null. Any exception on the
                    // way, including from the normalisation step, is swallowed by the empty catch,
                    // and the paste is then not blocked.
                    var text = (string)data.GetData(System.Windows.DataFormats.StringFormat);
                    // Converts \n, \r and \r\n all to Environment.NewLine, so one Contains test
                    // finds any kind of line break.
                    text = TextUtilities.NormalizeNewLines(text, Environment.NewLine);
                    // Text without a line break leaves CanExecute alone, and the normal paste goes
                    // ahead.
                    if (text != null && text.Contains(Environment.NewLine))
                    {
                        e.CanExecute = false;
                        e.Handled = true;

                        // Replaces the clipboard with a one-line version, e.g. "a\r\nb" becomes "a
                        // b". The current paste is still refused, so the user has to paste again
                        // to insert the joined text.
                        text = text.Replace(Environment.NewLine, " ");
                        System.Windows.Clipboard.SetText(text);
                    }
                }
                // nullの場合のException処理はしたくないため無視する
                catch { }
            }

        }

        /// <summary>
        /// HTML編集パネルの改行を防ぐ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void htmlPanelElements_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // 改行防止
            if (e.Key == Key.Return)
            {
                // Key.Return is the main Enter key. Marking it handled in the preview phase stops
                // the editor from inserting a line break. Other keys pass through.
                e.Handled = true;
            }
        }

        /// <summary>
        /// CSS編集パネルの改行を防ぐ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cssPanelElements_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // 改行防止
            if (e.Key == Key.Return)
            {
                // Same Enter block for the CSS lines, for the same line-alignment reason.
                e.Handled = true;
            }
        }

        /// <summary>
        /// JS編集パネルの改行を防ぐ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jsPanelElements_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // 改行防止
            if (e.Key == Key.Return)
            {
                // Same Enter block for the JavaScript lines.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 更新して保存イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveUpdateButton(object sender, RoutedEventArgs e)
        {
            // Rebuilds each file from its editors in index order, writes all three files, then
            // reloads the preview so the browser shows the saved state.
            try
            {

                /***************** 編集エリアのテキストを取得する*****************/
                // html
                string htmlEditArea = "";
                // Loops over Children.Count and looks each editor up by name. Each panel holds
                // only its editors, so the count equals the number of lines.
                for (int i = 0; i < htmlEditorPanel.Children.Count; i++)
                {
                    TextEditor editArea = (TextEditor)htmlEditorPanel.FindName("htmlEditArea" + i);

                    if (editArea != null)
                    {
                        // 最後尾以外
                        if (i != htmlEditorPanel.Children.Count - 1)
                        {
                            // Lines are joined with Environment.NewLine and no newline follows the
                            // last line. For example, editors "a", "b", "c" give "a\r\nb\r\nc",
                            // and reading that back yields the same three lines.
                            htmlEditArea += editArea.Text + Environment.NewLine;
                        }
                        else
                        {
                            htmlEditArea += editArea.Text;
                        }
                    }
                }

                // css
                string cssEditArea = "";
                for (int i = 0; i < cssEditorPanel.Children.Count; i++)
                {
                    TextEditor editArea = (TextEditor)cssEditorPanel.FindName("cssEditArea" + i);

                    if (editArea != null)
                    {
                        // 最後尾以外
                        if (i != cssEditorPanel.Children.Count - 1)
                        {
                            cssEditArea += editArea.Text + Environment.NewLine;
                        }
                        else
                        {
                            cssEditArea += editArea.Text;
                        }
                    }
                }

                // js
                string jsEditArea = "";
                for (int i = 0; i < jsEditorPanel.Children.Count; i++)
                {
                    TextEditor editArea = (TextEditor)jsEditorPanel.FindName("jsEditArea" + i);

                    if (editArea != null)
                    {
                        // 最後尾以外
                        if (i != jsEditorPanel.Children.Count - 1)
                        {
                            jsEditArea += editArea.Text + Environment.NewLine;
                        }
                        else
                        {
                            jsEditArea += editArea.Text;
                        }
                    }
                }

                // 更新
                File.WriteAllText(htmlFileName, htmlEditArea);
                // The three writes are separate calls. If one fails, the files written before it
                // keep their new content and the rest keep their old content. File.WriteAllText
                // without an encoding writes UTF-8 without a BOM.
                File.WriteAllText(cssFileName, cssEditArea);
                File.WriteAllText(jsFileName, jsEditArea);

                // Reloads the HTML file only after all three writes, so the page picks up the new
                // CSS and JavaScript as well.
                webView.CoreWebView2.Navigate(htmlFileName);

            }
            catch (Exception exception)
            {
                // ファイルの作成に失敗した場合
                MessageBox.Show(exception + "は保存できません。", appName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// コードチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void codeCheckButton(object sender, RoutedEventArgs e)
        {
            // コードチェック
            codeCheck();

            // Runs codeCheck first so the window gets a message built from the current editor
            // text. ShowDialog blocks until the window is closed.
            CodeCheckWindow codeCheckWindow = new CodeCheckWindow(
                codeCheckMessage
                );

            codeCheckWindow.ShowDialog();
        }

        /// <summary>
        /// コードチェックメソッド
        /// </summary>
        private void codeCheck()
        {
            // Cleared first, so lines reported by an earlier run do not carry over.
            codeCheckMessage = "";

            // Reports each line whose text holds a character above U+00FF. For example, "あ"
            // (U+3042) or a full-width space (U+3000) matches, while "é" (U+00E9) does not. The
            // number shown is index + 1, so it matches the number column.
            for (int i = 0; i < htmlEditorPanel.Children.Count; i++)
            {
                TextEditor htmlEditArea = (TextEditor)htmlEditorPanel.FindName("htmlEditArea" + i);

                if (htmlEditArea != null)
                {
                    // 2バイト文字が存在する場合
                    if (Regex.IsMatch(htmlEditArea.Text, @"[^\x00-\xFF]"))
                    {
                        // A line is listed once however many such characters it holds. An empty
                        // message means no line matched.
                        codeCheckMessage += "> HTML :       " + (i + 1).ToString() + " 行目" + Environment.NewLine;
                    }
                }
            }

            for (int i = 0; i < cssEditorPanel.Children.Count; i++)
            {
                TextEditor cssEditArea = (TextEditor)cssEditorPanel.FindName("cssEditArea" + i);

                if (cssEditArea != null)
                {
                    // 2バイト文字が存在する場合
                    if (Regex.IsMatch(cssEditArea.Text, @"[^\x00-\xFF]"))
                    {
                        codeCheckMessage += "> CSS :        " + (i + 1).ToString() + " 行目" + Environment.NewLine;
                    }
                }
            }

            for (int i = 0; i < jsEditorPanel.Children.Count; i++)
            {
                TextEditor jsEditArea = (TextEditor)jsEditorPanel.FindName("jsEditArea" + i);

                if (jsEditArea != null)
                {
                    // 2バイト文字が存在する場合
                    if (Regex.IsMatch(jsEditArea.Text, @"[^\x00-\xFF]"))
                    {
                        codeCheckMessage += "> JavaScript : " + (i + 1).ToString() + " 行目" + Environment.NewLine;
                    }
                }
            }
        }


        /// <summary>
        /// 詳細モード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void detailedMode(object sender, RoutedEventArgs e)
        {
            // 顕示/非顕示の設定
            if (detailedModeCheckBox.IsChecked == true)
            {
                // HTML viewer保存ボタン
                htmlSave.Visibility = Visibility.Visible;

                // HTML viewer名前を付けて保存ボタン
                htmlSaveAs.Visibility = Visibility.Visible;

                // CSS viewer保存ボタン
                cssSave.Visibility = Visibility.Visible;

                // CSS viewer名前を付けて保存ボタン
                cssSaveAs.Visibility = Visibility.Visible;


                // JS viewer保存ボタン
                jsSave.Visibility = Visibility.Visible;

                // JS viewer名前を付けて保存ボタン
                jsSaveAs.Visibility = Visibility.Visible;

                // デベロッパーツールボタン
                openDevTool.Visibility = Visibility.Visible;

                // 設定ボタン
                settingsShow.Visibility = Visibility.Visible;

                // ファイルパス参照ボタン
                filePathUpdate.Visibility = Visibility.Visible;

                // CORS無効化のチェックボタン
                disableCorsCheckBox.Visibility = Visibility.Visible;

                // URLのスタックパネル
                urlStackPanel.Visibility = Visibility.Visible;
            }
            else
            {
                // HTML viewer保存ボタン
                htmlSave.Visibility = Visibility.Hidden;

                // HTML viewer名前を付けて保存ボタン
                htmlSaveAs.Visibility = Visibility.Hidden;

                // CSS viewer保存ボタン
                cssSave.Visibility = Visibility.Hidden;

                // CSS viewer名前を付けて保存ボタン
                cssSaveAs.Visibility = Visibility.Hidden;


                // JS viewer保存ボタン
                jsSave.Visibility = Visibility.Hidden;

                // JS viewer名前を付けて保存ボタン
                jsSaveAs.Visibility = Visibility.Hidden;

                // デベロッパーツールボタン
                openDevTool.Visibility = Visibility.Hidden;

                // 設定ボタン
                settingsShow.Visibility = Visibility.Hidden;

                // ファイルパス参照ボタン
                filePathUpdate.Visibility = Visibility.Hidden;

                // CORS無効化のチェックボタン
                disableCorsCheckBox.Visibility = Visibility.Hidden;

                // URLのスタックパネル
                urlStackPanel.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// デベロッパーツールを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openDevToolButton(object sender, RoutedEventArgs e)
        {
            // Opens the WebView2 developer tools window for the current page. CoreWebView2 must
            // already be initialised.
            webView.CoreWebView2.OpenDevToolsWindow();
        }

        /// <summary>
        /// HTMLパネルのファイルをUTF8で上書き保存するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void htmlSaveButton(object sender, RoutedEventArgs e)
        {
            // The string is the key saveState and Save switch on. It must match the case labels
            // exactly, or nothing happens.
            saveState("htmlSaveBtn_Click");
        }

        /// <summary>
        /// HTMLパネルのファイルを空のファイル名と拡張子(*.html)を入力し、UTF8で保存ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void htmlSaveAsButton(object sender, RoutedEventArgs e)
        {
            // Always asks for a path, even when an HTML path is already set.
            SaveAs("htmlSaveBtn_Click");
        }


        /// <summary>
        /// 保存ボタンの処理
        /// </summary>
        /// <param name="btn_Click"></param>
        private void saveState(string btn_Click)
        {
            // Chooses between plain save and save-as for one language. A null path, either before
            // any open or after a failed open, makes it ask for a file name first. An unknown key
            // does nothing.
            switch (btn_Click)
            {
                // Each case checks only its own language's path, so the HTML path can be null
                // while CSS and JavaScript still save in place.
                case "htmlSaveBtn_Click":

                    // HTMLファイル名が存在しない場合
                    if (htmlFileName == null)
                    {
                        // 名前を付けて保存へ
                        this.SaveAs(btn_Click);
                    }
                    else
                    {
                        // 更新保存へ
                        this.Save(btn_Click);
                    }

                    break;

                case "cssSaveBtn_Click":

                    if (cssFileName == null)
                    {
                        this.SaveAs(btn_Click);
                    }
                    else
                    {
                        this.Save(btn_Click);
                    }
                    break;

                case "jsSaveBtn_Click":

                    if (jsFileName == null)
                    {
                        this.SaveAs(btn_Click);
                    }
                    else
                    {
                        this.Save(btn_Click);
                    }

                    break;
            }
        }

        /// <summary>
        /// 更新保存
        /// </summary>
        /// <param name="btn_Click">保存ボタンの状態</param>
        private void Save(string btn_Click)
        {
            // Writes only the one language named by btn_Click. Unlike saveUpdateButton, it does
            // not reload the preview.
            try
            {
                switch (btn_Click)
                {
                    case "htmlSaveBtn_Click":
                        // Joins the editors in panel order, which matches line order because they
                        // were added in that order. OfType skips any child that is not a
                        // TextEditor. An empty panel writes an empty file.
                        File.WriteAllText(htmlFileName, string.Join(Environment.NewLine, htmlEditorPanel.Children.OfType<TextEditor>().Select(editArea => editArea.Text)));
                        break;

                    case "cssSaveBtn_Click":
                        File.WriteAllText(cssFileName, string.Join(Environment.NewLine, cssEditorPanel.Children.OfType<TextEditor>().Select(editArea => editArea.Text)));
                        break;

                    case "jsSaveBtn_Click":
                        File.WriteAllText(jsFileName, string.Join(Environment.NewLine, jsEditorPanel.Children.OfType<TextEditor>().Select(editArea => editArea.Text)));
                        break;
                }

            }
            catch (Exception exception)
            {
                // ファイルの作成に失敗した場合
                MessageBox.Show(exception.Message + Environment.NewLine + "は保存できません", appName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// 名前を付けて保存
        /// </summary>
        /// <param name="btn_Click">保存ボタンの状態</param>
        private void SaveAs(string btn_Click)
        {
            // A single dialog instance. Only the filter differs between the three cases.
            SaveFileDialog saveData = new SaveFileDialog();

            switch (btn_Click)
            {
                case "htmlSaveBtn_Click":
                    #region

                    // Choosing a path stores it in htmlFileName before saving. Later saves and
                    // saveUpdateButton then write to the new path, and the other two file paths
                    // are unchanged. Cancelling leaves the path as it was.
                    saveData.Filter = "HTMLファイル(*.html)|*.html|すべてのファイル|*.*";

                    // 保存ダイアログ ユーザーが「保存」をクリックしたら
                    if (saveData.ShowDialog() == true)
                    {
                        // htmlのファイル名を取得する
                        htmlFileName = saveData.FileName;

                        // 更新保存へ
                        this.Save(btn_Click);
                    }
                    #endregion

                    break;

                case "cssSaveBtn_Click":
                    #region
                    saveData.Filter = "CSSファイル(*.css)|*.css|すべてのファイル|*.*";

                    // 保存ダイアログ ユーザーが「保存」をクリックしたら
                    if (saveData.ShowDialog() == true)
                    {
                        // cssのファイル名を取得する
                        cssFileName = saveData.FileName;

                        // 更新保存へ
                        this.Save(btn_Click);
                    }
                    #endregion
                    break;

                case "jsSaveBtn_Click":
                    #region
                    saveData.Filter = "JavaScriptファイル(*.js)|*.js|すべてのファイル|*.*";

                    // 保存ダイアログ ユーザーが「保存」をクリックしたら
                    if (saveData.ShowDialog() == true)
                    {
                        // jsファイル名を取得する
                        jsFileName = saveData.FileName;

                        // 更新保存へ
                        this.Save(btn_Click);
                    }
                    #endregion
                    break;
            }
        }
        /// <summary>
        /// htmlのエディター部分のテキストが変更された場合に実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void htmlEditor_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// CSSパネルのファイルをUTF8で上書き保存するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cssSaveButton(object sender, RoutedEventArgs e)
        {
            saveState("cssSaveBtn_Click");
        }

        /// <summary>
        /// CSSパネルのファイルを空のファイル名と拡張子(*.css)を入力し、UTF8で保存するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cssSaveAsButton(object sender, RoutedEventArgs e)
        {
            SaveAs("cssSaveBtn_Click");
        }


        /// <summary>
        /// JSパネルのファイルをUTF8で上書き保存するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jsSaveButton(object sender, RoutedEventArgs e)
        {
            saveState("jsSaveBtn_Click");
        }

        /// <summary>
        /// jsパネルのファイルを空のファイル名と拡張子(*.js)を入力し、UTF8で保存するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jsSaveAsButton(object sender, RoutedEventArgs e)
        {
            SaveAs("jsSaveBtn_Click");
        }

        /// <summary>
        /// 提出のためにzipファイルを作成する
        /// </summary>
        private void compresszipFile()
        {
            // 日時
            DateTime submitDateTime = DateTime.Today;

            // ダイアログボックスのインスタンスを生成
            SaveFileDialog saveData = new SaveFileDialog();

            // ファイルの種類を設定
            saveData.Filter = "zipファイル(*.zip)|*.zip";
            // Starts in Documents rather than the opened folder.
            saveData.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);  // 初期ディレクトリはドキュメントに指定する

            // デフォルトのファイル名
            saveData.FileName = studentNumber + "_" + studentName + "_" + submitDateTime.ToString("yyyy-MM-dd");

            // The default file name is studentNumber_studentName_ plus today's date in yyyy-MM-dd.
            // Before a name is confirmed both fields are null and concatenate as empty, so the
            // default begins with "__". ZipFile.CreateFromDirectory throws if the target file
            // already exists, so an existing file is deleted first. Any failure, including an
            // unset directory, shows the chosen path in a warning.
            try
            {
                // ダイアログを表示する
                if (saveData.ShowDialog() == true)
                {
                    // ファイルが存在した場合、削除して上書き保存する
                    if (File.Exists(saveData.FileName))
                    {
                        // ファイルを削除する
                        File.Delete(saveData.FileName);

                        // zipファイルの作成
                        ZipFile.CreateFromDirectory(directory, saveData.FileName);
                    }
                    else
                    {
                        // zipファイルの作成
                        ZipFile.CreateFromDirectory(directory, saveData.FileName);
                    }
                }
            }
            catch (Exception)
            {
                // ファイルの作成に失敗した場合
                MessageBox.Show(saveData.FileName + "\nは保存できませんでした", appName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// ZIPファイルを作成するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zipCompressButton(object sender, RoutedEventArgs e)
        {
            // zipファイルの作成
            compresszipFile();
        }

        /// <summary>
        /// 設定ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void settingsShowButton(object sender, RoutedEventArgs e)
        {
            // Modal. Changes made there affect the file names used by the next directoryOpen and
            // the labels refreshed by filePathUpdateButton, not the editors already open.
            SettingsWindow settings_window = new SettingsWindow();
            settings_window.ShowDialog();
        }

        /// <summary>
        /// 名前を入力した時、学籍番号入力ボタンを非活性化にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nameInputButton(object sender, RoutedEventArgs e)
        {
            // 名前の確定
            studentName = nameTextBox.Text;
            // Copies the text at this moment. Later edits in the boxes are ignored until the name
            // is confirmed again.
            studentNumber = classNumberTextBox.Text;

            // テキストボックスを読み込み専用に変更する
            nameTextBox.IsEnabled = false;
            // Disabling the boxes and the confirm button and enabling the change button makes
            // confirm and change alternate.
            classNumberTextBox.IsEnabled = false;

            // 活性化
            nameChange.IsEnabled = true;

            // 非活性化
            nameInput.IsEnabled = false;
        }

        /// <summary>
        /// 名前を変更した時、学籍番号入力ボタンを活性化する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nameChangeButton(object sender, RoutedEventArgs e)
        {
            // テキストボックスを編集可能に変更する
            nameTextBox.IsEnabled = true;
            // Reverses nameInputButton. The stored name and number keep their old values until the
            // next confirm.
            classNumberTextBox.IsEnabled = true;

            // 活性化
            nameInput.IsEnabled = true;

            // 非活性化
            nameChange.IsEnabled = false;
        }

        /// <summary>
        /// ファイル名が変更になったら反映する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filePathUpdateButton(object sender, RoutedEventArgs e)
        {
            // htmlファイル名を表示
            htmlTextBlock.Text = "HTML (" + Settings.Default.htmlFile + ")";

            // cssファイル名を表示
            cssTextBlock.Text = "CSS (" + Settings.Default.cssFile + ")";

            // jsファイル名を表示
            jsTextBlock.Text = "JavaScript (" + Settings.Default.jsFile + ")";
        }

        /// <summary>
        /// URLを参照
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void urlAccessButton(object sender, RoutedEventArgs e)
        {
            // Navigate rejects a string that is not a valid absolute URI by throwing, and it also
            // throws while CoreWebView2 is still null. The catch reports both cases the same way,
            // with separate wording only for an empty box.
            try
            {
                webView.CoreWebView2.Navigate(urlTextBox.Text);
            }
            catch
            {
                // An empty box gets its own message, because echoing an empty URL back would tell
                // the user nothing.
                if (urlTextBox.Text == "")
                {
                    MessageBox.Show("URLを空にすることはできません" + Environment.NewLine + "URLを確認してください", appName, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    MessageBox.Show(urlTextBox.Text + " は開けません"
                        + Environment.NewLine
                        + "URLを確認してください",
                        appName,
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning
                        );
                }
            }
        }

        /// <summary>
        /// CORSの無効化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void disableCors(object sender, RoutedEventArgs e)
        {
            // CORS無効化の設定
            if (disableCorsCheckBox.IsChecked == true)
            {
                // Stores the checked state and saves it immediately. The running WebView2 keeps
                // its current environment until the application restarts.
                Settings.Default.enableCors = true;
                Settings.Default.Save(); // 変更内容を保存
                MessageBox.Show("アプリケーションを再起動すると有効化されます", appName, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                // Unchecking clears the setting. The message reflects that the change also applies
                // only after restart.
                Settings.Default.enableCors = false;
                Settings.Default.Save(); // 変更内容を保存
                MessageBox.Show("アプリケーションを再起動すると無効化されます", appName, MessageBoxButton.OK, MessageBoxImage.Information);

            }
        }
        /// <summary>
        /// Command handler that opens a folder through the same path as the open button.
        /// </summary>
        private void Open(object sender, ExecutedRoutedEventArgs e)
        {
            directoryOpen();
        }
        private void Undo(object sender, ExecutedRoutedEventArgs e)
        {
        }
        private void Redo(object sender, ExecutedRoutedEventArgs e)
        {
        }
        private void Cut(object sender, ExecutedRoutedEventArgs e)
        {
        }
        private void Copy(object sender, ExecutedRoutedEventArgs e)
        {
        }
        private void Paste(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// このソフトウェアについて
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void About(object sender, RoutedEventArgs e)
        {
            // Modal window; the main window stays blocked until it closes.
            AboutWindow aboutWindow = new AboutWindow();
            aboutWindow.ShowDialog();
        }

        /// <summary>
        /// htmlエディットパネルのスクロールと行パネルのスクロールを同期する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void htmlEditPanelScrollSync(object sender, ScrollChangedEventArgs e)
        {
            // スクロールの同期
            htmlLineNumberScroll.ScrollToVerticalOffset(htmlEditPanelScroll.VerticalOffset);
        }

        /// <summary>
        /// htmlの行パネルのスクロールとエディットパネルのスクロールを同期する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void htmlLineNumberScrollSync(object sender, ScrollChangedEventArgs e)
        {
            // スクロールの同期
            htmlEditPanelScroll.ScrollToVerticalOffset(htmlLineNumberScroll.VerticalOffset);
        }

        /// <summary>
        /// cssエディットパネルのスクロールと行パネルのスクロールを同期する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cssEditPanelScrollSync(object sender, ScrollChangedEventArgs e)
        {
            // スクロールの同期
            cssLineNumberScroll.ScrollToVerticalOffset(cssEditPanelScroll.VerticalOffset);
        }

        /// <summary>
        /// cssの行パネルのスクロールとエディットパネルのスクロールを同期する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cssLineNumberScrollSync(object sender, ScrollChangedEventArgs e)
        {
            // スクロールの同期
            cssEditPanelScroll.ScrollToVerticalOffset(cssLineNumberScroll.VerticalOffset);
        }

        /// <summary>
        /// jsエディットパネルのスクロールと行パネルのスクロールを同期する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jsEditPanelScrollSync(object sender, ScrollChangedEventArgs e)
        {
            // スクロールの同期
            jsLineNumberScroll.ScrollToVerticalOffset(jsEditPanelScroll.VerticalOffset);
        }

        /// <summary>
        /// jsの行パネルのスクロールとエディットパネルのスクロールを同期する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jsLineNumberScrollSync(object sender, ScrollChangedEventArgs e)
        {
            // スクロールの同期
            jsEditPanelScroll.ScrollToVerticalOffset(jsLineNumberScroll.VerticalOffset);
        }

        /// <summary>
        /// アプリケーション終了のボタンを押したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void close(object sender, RoutedEventArgs e)
        {
            // Goes through the Closing event, so windowClosing can still cancel.
            this.Close();
        }

        /// <summary>
        /// アプリケーションを閉じる場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void windowClosing(object sender, CancelEventArgs e)
        {
            // Yes clears the stored start folder before closing, so the next run's folder dialog
            // starts in Documents. No cancels the close and keeps everything as it is.
            if (MessageBox.Show("保存していない変更は失われます" + Environment.NewLine + "終了しますか？", appName, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                // 参照ディレクトリのパス
                Settings.Default.directoryPath = "";
                Settings.Default.Save(); // 変更内容を保存
                // Setting Cancel to false lets the close go ahead.
                e.Cancel = false;
            }
            else
            {
                // Cancel keeps the window open, together with any unsaved editor text.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 　再読込
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void refresh(object sender, RoutedEventArgs e)
        {
            // Reloads the HTML file without saving. Unsaved editor changes therefore do not show
            // in the preview. The button is enabled only after a successful open, so htmlFileName
            // is set.
            webView.CoreWebView2.Navigate(htmlFileName);
        }

        /// <summary>
        /// ZIPファイル保存の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save(object sender, RoutedEventArgs e)
        {
            // ZIPファイルの保存
            compresszipFile();
        }

        /// <summary>
        /// 編集パネルにフォーカスがない状態でマウスカーソルがスクロール範囲にある場合、スクロールする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editorPanelPreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // Runs for mouse-wheel input over an editor panel. The hidden-scrollbar editors would
            // otherwise take the wheel, so the event is used to scroll the nearest enclosing
            // ScrollViewer directly.
            if (sender is StackPanel)
            {
                // Walks up the visual tree from the panel and stops at the first ScrollViewer. If
                // none is found, the loop ends with nothing scrolled.
                for (UIElement element = sender as UIElement; element != null; element = VisualTreeHelper.GetParent(element) as UIElement)
                {
                    if (element is ScrollViewer)
                    {
                        ScrollViewer scrollViewer = (ScrollViewer)element;
                        // Delta is positive when the wheel rolls away from the user, so
                        // subtracting it scrolls up. Integer division scales one 120-unit notch to
                        // 40 units. e.Handled is not set, so the event keeps routing.
                        scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta / 3);

                        // Returns after the first ScrollViewer, so outer scroll viewers are not
                        // moved as well.
                        return;
                    }
                }
            }
        }
    }
}
