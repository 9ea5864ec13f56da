/*
 * Holds a small state machine for data binding: the integer _s is the current state, StateLabel is
 * its display name and Events is a running log of transitions. Two DelegateCommands call f0 and
 * f1, and each command's CanExecute reads the matching Can_Method flag. f0 cycles from S0 to S1 to
 * S2 and back to S0, while f1 moves from S0 or S1 to the state stored as 3 and labelled S4. Each
 * transition logs its steps and sets StateLabel, then updates both flags and raises
 * CanExecuteChanged on both commands.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace GarviRa.HSMSilverlight
{
	public class H1 : INotifyPropertyChanged
	{
		/// <summary>
		/// Current state: 0, 1, 2, or 3 for the state labelled S4. Both f0 and f1 branch on this
		/// value.
		/// </summary>
		private int _s;

		#region notification
		private string _StateLabel;
		private ObservableCollection<string> _Events;

		private bool _Can_Method0;
		private DelegateCommand _Method0_Command;
		private bool _Can_Method1;
		private DelegateCommand _Method1_Command;
		#endregion

		public H1()
		{
			//Simulation StateLabel
			Events = new ObservableCollection<string>();
			_s = 0;
			Events.Add("// => -> S0");
			StateLabel = "S0";
			Events.Add("// => enter action S0");
			// Both commands start enabled in S0. The commands are built afterwards, and their
			// CanExecute reads these flags on every query.
			Can_Method0 = true;
			Can_Method1 = true;
			Method0_Command = new DelegateCommand(this._Callback0, this._CallbackFunc0);
			Method1_Command = new DelegateCommand(this._Callback1, this._CallbackFunc1);
		}

		public virtual string StateLabel
		{
			get { return _StateLabel; }
			set
			{
				_StateLabel = value;
				// With no handler attached, as when the object is first built, the setter only
				// stores the value.
				if (PropertyChanged != null)
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs("StateLabel"));
				}
			}
		}
		public virtual ObservableCollection<string> Events
		{
			get { return _Events; }
			set
			{
				_Events = value;
			}
		}
		public virtual bool Can_Method0
		{
			get { return _Can_Method0; }
			set
			{
				_Can_Method0 = value;
				if (PropertyChanged != null)
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs("Can_Method0"));
				}
			}
		}
		public virtual DelegateCommand Method0_Command
		{
			get { return _Method0_Command; }
			set
			{
				_Method0_Command = value;
			}
		}
		public virtual bool Can_Method1
		{
			get { return _Can_Method1; }
			set
			{
				_Can_Method1 = value;
				if (PropertyChanged != null)
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs("Can_Method1"));
				}
			}
		}
		public virtual DelegateCommand Method1_Command
		{
			get { return _Method1_Command; }
			set
			{
				_Method1_Command = value;
			}
		}
		public event PropertyChangedEventHandler PropertyChanged;

#region Callback
		/*	[ Callbacks ]*/

		private void _Callback0(object x) { this.f0(); }
		/// <summary>
		/// CanExecute answers from the stored flag and ignores the command parameter.
		/// </summary>
		private bool _CallbackFunc0 (object x) { return  Can_Method0; }
		private void _Callback1(object x) { this.f1(); }
		private bool _CallbackFunc1 (object x) { return  Can_Method1; }

		/*	[ Callbacks ]*/
 #endregion 
		/*	[ Methods ]*/
		public virtual void f0() { 
			if (_s == 0) { 
				//ACTION		
				Events.Add("// => ACTION ");
				//Exit state S0		
				Events.Add("// => Sortie S0");
				_s = 1;
				Events.Add("// => -> S1");
				StateLabel = "S1";
				Events.Add("// => enter action S1");
				Can_Method0 = true;
				// Each flag is stored before its command raises CanExecuteChanged, so listeners
				// that re-query CanExecute read the new value.
				Method0_Command.RaiseCanExecuteChanged();
				Can_Method1 = true;
				Method1_Command.RaiseCanExecuteChanged();
			}
			else
			if (_s == 1) { 
				//ACTION		
				Events.Add("// => ACTION ");
				//Exit state S1		
				Events.Add("// => Sortie S1");
				_s = 2;
				Events.Add("// => -> S2");
				StateLabel = "S2";
				Events.Add("// => enter action S2");
				Can_Method0 = true;
				Method0_Command.RaiseCanExecuteChanged();
				// In S2 only f0 is enabled, which matches f1 having no branch for state 2.
				Can_Method1 = false;
				Method1_Command.RaiseCanExecuteChanged();
			}
			else
			if (_s == 2) { 
				//ACTION		
				Events.Add("// => ACTION ");
				//Exit state S2		
				Events.Add("// => Sortie S2");
				_s = 0;
				Events.Add("// => -> S0");
				StateLabel = "S0";
				Events.Add("// => enter action S0");
				Can_Method0 = true;
				Method0_Command.RaiseCanExecuteChanged();
				Can_Method1 = true;
				Method1_Command.RaiseCanExecuteChanged();
			}
		} 

		public virtual void f1() { 
			if (_s == 0) { 
				//ACTION		
				Events.Add("// => ACTION ");
				//Exit state S0		
				Events.Add("// => Sortie S0");
				// State 3 disables both commands, and neither f0 nor f1 tests for 3, so calls made
				// directly in this state leave it unchanged.
				_s = 3;
				Events.Add("// => -> S4");
				StateLabel = "S4";
				Events.Add("// => enter action S4");
				Can_Method0 = false;
				Method0_Command.RaiseCanExecuteChanged();
				Can_Method1 = false;
				Method1_Command.RaiseCanExecuteChanged();
			}
			else
			if (_s == 1) { 
				//ACTION		
				Events.Add("// => ACTION ");
				//Exit state S1		
				Events.Add("// => Sortie S1");
				_s = 3;
				Events.Add("// => -> S4");
				StateLabel = "S4";
				Events.Add("// => enter action S4");
				Can_Method0 = false;
				Method0_Command.RaiseCanExecuteChanged();
				Can_Method1 = false;
				Method1_Command.RaiseCanExecuteChanged();
			}
		} 

	}




}
