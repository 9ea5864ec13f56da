using System.Windows;


namespace GarviRa.HSMUI
{
    public partial class App : System.Windows.Application {
    }
}
