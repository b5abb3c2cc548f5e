using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Folding;
using jsEditor.SideBar;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace jsEditor
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            AppendLog("Init");
            explorer = new Explorer(this);
            
            // Constructors cannot await, so WebView2 setup starts here and completes after the
            // window opens.
            _ = InitWebView2();
        }

    }
}
