/*
 * Shows the result of a check for double-byte characters, taking the affected lines as one
 * preformatted string from the caller.
 */
using System.Windows;

namespace jsEditor
{
    /// <summary>
    /// コードチェックの結果を表示するウィンドウ
    /// </summary>
    public partial class CodeCheckWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">2バイト文字を含む行の一覧（空の場合は見つからなかった）</param>
        public CodeCheckWindow(string message)
        {
            InitializeComponent();

            // An empty string means no lines were found. Any other value, even whitespace, picks
            // the "found" heading.
            if (message == "")
            {
                resultTextBlock.Text = "2バイト文字は見つかりませんでした";
            }
            else
            {
                resultTextBlock.Text = "次の行に2バイト文字があります";
            }
            // The text box gets the message in both cases, so it is empty when nothing was found.
            messageTextBox.Text = message;
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeWindowButton(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
