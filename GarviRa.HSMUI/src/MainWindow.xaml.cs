/*
 * Loads all State rows into the window's statesViewSource when the window loads, and inserts a
 * State labelled Test1 on each button1 click. Each handler makes its own Database1Entities
 * context, and the click handler never touches the view source.
 */
using System; 
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


namespace GarviRa.HSMUI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window {
        
        public MainWindow() {
            this.InitializeComponent();
            
        }

        private System.Data.Objects.ObjectQuery<State> GetStatesQuery(Database1Entities database1Entities)
        {
            System.Data.Objects.ObjectQuery<State> statesQuery = database1Entities.States;

            return statesQuery;
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            Database1Entities database1Entities = new Database1Entities();
            CollectionViewSource statesViewSource = (CollectionViewSource)this.FindResource("statesViewSource");
            System.Data.Objects.ObjectQuery<State> statesQuery = this.GetStatesQuery(database1Entities);
            // Execute runs the query at once; AppendOnly keeps values of entities this context
            // already tracks rather than overwriting them.
            statesViewSource.Source = statesQuery.Execute(System.Data.Objects.MergeOption.AppendOnly);
        }
        
        private void button1_Click(object sender, System.Windows.RoutedEventArgs e) {
            using (var context = new Database1Entities())
            {
                context.AddToStates(new State
                {
                    Id = Guid.NewGuid(),
                    Label = "Test1"
                });

                // Until SaveChanges runs, the new State exists only in this context.
                context.SaveChanges();
            }
        }
    }
}
