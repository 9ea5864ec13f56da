/*
 * Holds a two-state machine for data binding: _s is the current state, StateLabel is its name and
 * Events is a log of each step. Three DelegateCommands call f0, f1 and f9, each enabled through
 * its own Can_Method flag. In S0 only f0's command is enabled, and it moves the machine to S1. In
 * S1, f1's command returns to S0 and f9's command logs an action while staying in S1. Each state
 * change sets StateLabel and all three flags, raising CanExecuteChanged after each flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace GarviRa.HSMSilverlight
{
	public class Switch : INotifyPropertyChanged
	{
		/// <summary>
		/// 0 for S0, 1 for S1; the methods compare against these values.
		/// </summary>
		private int _s;

		#region notification
		private string _StateLabel;
		private ObservableCollection<string> _Events;

		private bool _Can_Method0;
		private DelegateCommand _Method0_Command;
		private bool _Can_Method1;
		private DelegateCommand _Method1_Command;
		private bool _Can_Method2;
		private DelegateCommand _Method2_Command;
		#endregion

		public Switch()
		{
			//Simulation StateLabel
			Events = new ObservableCollection<string>();
			_s = 0;
			Events.Add("// => -> S0");
			StateLabel = "S0";
			Events.Add("// => enter action S0");
			Can_Method0 = true;
			// The machine starts in S0, where only the first command is enabled.
			Can_Method1 = false;
			Can_Method2 = false;
			Method0_Command = new DelegateCommand(this._Callback0, this._CallbackFunc0);
			Method1_Command = new DelegateCommand(this._Callback1, this._CallbackFunc1);
			Method2_Command = new DelegateCommand(this._Callback2, this._CallbackFunc2);
		}

		public virtual string StateLabel
		{
			get { return _StateLabel; }
			set
			{
				_StateLabel = value;
				// StateLabel notifies bindings through PropertyChanged. Events has no notification
				// of its own, but as an ObservableCollection it reports each added line.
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
		public virtual bool Can_Method2
		{
			get { return _Can_Method2; }
			set
			{
				_Can_Method2 = value;
				if (PropertyChanged != null)
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs("Can_Method2"));
				}
			}
		}
		public virtual DelegateCommand Method2_Command
		{
			get { return _Method2_Command; }
			set
			{
				_Method2_Command = value;
			}
		}
		public event PropertyChangedEventHandler PropertyChanged;

#region Callback
		/*	[ Callbacks ]*/

		private void _Callback0(object x) { this.f0(); }
		private bool _CallbackFunc0 (object x) { return  Can_Method0; }
		private void _Callback1(object x) { this.f1(); }
		private bool _CallbackFunc1 (object x) { return  Can_Method1; }
		/// <summary>
		/// The third command is wired to f9.
		/// </summary>
		private void _Callback2(object x) { this.f9(); }
		private bool _CallbackFunc2 (object x) { return  Can_Method2; }

		/*	[ Callbacks ]*/
 #endregion 
		/*	[ Methods ]*/
		public virtual void f0() { 
			// Calls outside S0 do nothing, whether they come through the command or directly.
			if (_s == 0) { 
				//ACTION		
				Events.Add("// => ACTION ");
				//Exit state S0		
				Events.Add("// => Sortie S0");
				_s = 1;
				Events.Add("// => -> S1");
				StateLabel = "S1";
				Events.Add("// => enter action S1");
				Can_Method0 = false;
				Method0_Command.RaiseCanExecuteChanged();
				Can_Method1 = true;
				Method1_Command.RaiseCanExecuteChanged();
				// In S1 the first command is disabled and the other two are enabled, the reverse
				// of S0.
				Can_Method2 = true;
				Method2_Command.RaiseCanExecuteChanged();
			}
		} 

		public virtual void f1() { 
			if (_s == 1) { 
				//ACTION		
				Events.Add("// => ACTION ");
				//Exit state S1		
				Events.Add("// => Sortie S1");
				// Returning to S0 restores the flags set in the constructor.
				_s = 0;
				Events.Add("// => -> S0");
				StateLabel = "S0";
				Events.Add("// => enter action S0");
				Can_Method0 = true;
				Method0_Command.RaiseCanExecuteChanged();
				Can_Method1 = false;
				Method1_Command.RaiseCanExecuteChanged();
				Can_Method2 = false;
				Method2_Command.RaiseCanExecuteChanged();
			}
		} 

		public virtual void f9() { 
			// f9 only logs in S1: it neither changes _s nor touches any flag, so no command needs
			// re-querying.
			if (_s == 1) { 
				//ACTION		
				Events.Add("// => ACTION ");
			}
		} 

	}




}
