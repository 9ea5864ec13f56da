namespace GarviRa.HSMSilverlight {
    
    public partial class H1UserControl : System.Windows.Controls.UserControl {
        
        private bool _contentLoaded;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Windows.Markup.XamlParser", "5.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/GarviRa.HSMSilverlight;component/Generated/H1UserControl.xaml", System.UriKind.Relative));
        }
    }
}
