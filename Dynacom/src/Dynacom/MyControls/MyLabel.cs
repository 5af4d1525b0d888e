/*
 * Label subclass whose extra properties, when set from XAML, forward to the label's content, font
 * weight, border and margin. myWidth only stores its string and changes no layout.
 */
namespace Dynacom.MyControls {
    class MyLabel : System.Windows.Controls.Label {
        public MyLabel() {
            

        }

        // Set in XAML (AGA8_Detailed.xaml) in place of the Label properties.
        public object myContent { get { return Content; } set { Content = value; } }
        public string myWidth { get; set; }
        public bool myIsBold { set { FontWeight = value ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal; } }
        public System.Windows.Thickness myBorderThickness { set { BorderThickness = value; } }
        public System.Windows.Thickness myMargin { set { Margin = value; } }
    }
}
