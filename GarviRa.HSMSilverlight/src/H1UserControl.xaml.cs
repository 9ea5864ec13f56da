/*
 * User control whose layout InitializeComponent loads from its XAML.
 */
namespace GarviRa.HSMSilverlight {
    
    public partial class H1UserControl : System.Windows.Controls.UserControl {
        
        public H1UserControl() {
            InitializeComponent();
        }
    }
}
