/*
 * Page that lists user controls found in the assembly in a combo box and shows a new instance of
 * the selected one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.ComponentModel.DataAnnotations;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Linq;
using System.Reflection;

namespace GarviRa.HSMSilverlight
{
    public partial class Index : Page
    {
        public Index()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Select();
        }

        private void Select()
        {
            if (combo1.SelectedItem == null)
            {
                contentBorder.Child = null;
                return;
            }

            // The item is a Type, so each call builds a fresh control through its parameterless
            // constructor. Pressing the button therefore replaces the shown control with one in
            // its starting state.
            contentBorder.Child = Activator.CreateInstance(combo1.SelectedItem as Type) as UserControl;
        }

        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Only types whose direct base is UserControl qualify, so classes deriving from them
            // indirectly are not listed.
            var list = Assembly.GetExecutingAssembly().GetTypes().
                Where(p => p.BaseType.Equals(typeof(UserControl))).ToList();
            foreach (var type in list)
            {
                combo1.Items.Add(type);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Select();
        }
    }

}
