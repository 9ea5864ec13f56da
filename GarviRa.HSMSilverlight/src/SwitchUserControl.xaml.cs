/*
 * User control whose layout InitializeComponent loads from its XAML.
 */
namespace GarviRa.HSMSilverlight {
    
    public partial class SwitchUserControl : System.Windows.Controls.UserControl {
        
        public SwitchUserControl() {
            InitializeComponent();
        }
    }
}
