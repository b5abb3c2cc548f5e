// AvalonEdit（ICSharpCode.AvalonEdit）の代替です。
// このマシンのパッケージソースは AvalonEdit を提供していないため、MainWindow.xaml.cs が呼ぶメンバーだけを
// WPF の TextBox の上に用意しています。構文の色分けとスペース・タブの可視化は描画の仕事なので行いません。
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Highlighting;

namespace ICSharpCode.AvalonEdit
{
    /// <summary>
    /// 1行分の編集欄（TextBox）
    /// </summary>
    public class TextEditor : TextBox
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TextEditor()
        {
            // 貼り付けコマンドのバインディング。ハンドラーが付かない限り TextBox 自身の貼り付けに任せる
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste));
        }

        /// <summary>
        /// 表示オプション
        /// </summary>
        public TextEditorOptions Options { get; } = new TextEditorOptions();

        /// <summary>
        /// 構文の色分けの定義
        /// </summary>
        public IHighlightingDefinition SyntaxHighlighting { get; set; }

        /// <summary>
        /// 入力を受け取る部分。この代替では TextBox そのもの
        /// </summary>
        public TextBox TextArea
        {
            get { return this; }
        }
    }

    /// <summary>
    /// 表示オプション
    /// </summary>
    public class TextEditorOptions
    {
        /// <summary>
        /// スペースの可視化
        /// </summary>
        public bool ShowSpaces { get; set; }

        /// <summary>
        /// Tabの可視化
        /// </summary>
        public bool ShowTabs { get; set; }
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting
{
    /// <summary>
    /// 構文の色分けの定義
    /// </summary>
    public interface IHighlightingDefinition
    {
        /// <summary>
        /// 定義の名前
        /// </summary>
        string Name { get; }
    }

    /// <summary>
    /// 構文の色分けの定義を名前で引く
    /// </summary>
    public class HighlightingManager
    {
        /// <summary>
        /// 唯一のインスタンス
        /// </summary>
        public static HighlightingManager Instance { get; } = new HighlightingManager();

        /// <summary>
        /// 名前に対応する定義を返す
        /// </summary>
        /// <param name="name">"HTML"、"CSS"、"JavaScript"など</param>
        public IHighlightingDefinition GetDefinition(string name)
        {
            return new HighlightingDefinition(name);
        }

        private class HighlightingDefinition : IHighlightingDefinition
        {
            public HighlightingDefinition(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }
    }
}

namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>
    /// テキスト処理の補助
    /// </summary>
    public static class TextUtilities
    {
        /// <summary>
        /// "\r\n"、"\r"、"\n" をすべて newLine に置き換える。null は null のまま返す
        /// </summary>
        /// <param name="input">対象のテキスト</param>
        /// <param name="newLine">置き換え後の改行</param>
        public static string NormalizeNewLines(string input, string newLine)
        {
            if (input == null)
            {
                return null;
            }
            return Regex.Replace(input, "\r\n|\r|\n", match => newLine);
        }
    }
}
