/*
 * Lets the user edit the three HTML, CSS and JavaScript file names kept in application settings.
 * The boxes are filled from the settings when the window opens, and only the save button writes
 * them back and persists them.
 */
using System.Windows;
using jsEditor.Properties;

namespace jsEditor
{
    /// <summary>
    /// ファイル名の設定ウィンドウ
    /// </summary>
    public partial class SettingsWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SettingsWindow()
        {
            InitializeComponent();

            // 現在のファイル名を表示
            htmlFileTextBox.Text = Settings.Default.htmlFile;
            cssFileTextBox.Text = Settings.Default.cssFile;
            jsFileTextBox.Text = Settings.Default.jsFile;
        }

        /// <summary>
        /// 保存ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveSettingsButton(object sender, RoutedEventArgs e)
        {
            // The text is stored as typed, with no trimming or check, so an empty box clears that
            // file name.
            Settings.Default.htmlFile = htmlFileTextBox.Text;
            Settings.Default.cssFile = cssFileTextBox.Text;
            Settings.Default.jsFile = jsFileTextBox.Text;
            // Without this call the new values last only for the current run.
            Settings.Default.Save(); // 変更内容を保存

            this.Close();
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelSettingsButton(object sender, RoutedEventArgs e)
        {
            // Nothing is written back here, so any edits in the text boxes are dropped and the
            // settings keep their earlier values.
            this.Close();
        }
    }
}
