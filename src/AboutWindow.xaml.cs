using System;
using System.Reflection;
using System.Windows;

namespace jsEditor
{
    /// <summary>
    /// このソフトウェアについてのウィンドウ
    /// </summary>
    public partial class AboutWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AboutWindow()
        {
            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();

            // バージョン情報を記載する
            versionTextBlock.Text = "バージョン " + assembly.GetName().Version;

            // 著作権情報を記載する
            AssemblyCopyrightAttribute copyrightAttribute = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(
                assembly, typeof(AssemblyCopyrightAttribute));
            // The assembly must declare AssemblyCopyrightAttribute, because the lookup returns
            // null when the attribute is absent.
            copyrightTextBlock.Text = copyrightAttribute.Copyright;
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
