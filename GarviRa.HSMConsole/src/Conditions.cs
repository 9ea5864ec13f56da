/*
 * Two-state machine whose StateLabel and Can_Method0 properties mirror its hidden state. In state
 * 0 they show "A" and true, and M moves the machine to state 1, where they show "C" and false.
 */
namespace GarviRa.HSMConsole {
#region factory
  // auto generated type
  public class Conditions {
 #region instance
    public Conditions() {
      _s = 0;
      StateLabel = "A";
      Can_Method0 = true;

    }
 #endregion
    string _StateLabel;
    public virtual string StateLabel {
      get { return _StateLabel; }
      set {
        _StateLabel = value;
      }
    }
    bool _Can_Method0;
    public virtual bool Can_Method0 {
      get { return _Can_Method0; }
      set {
        _Can_Method0 = value;
      }
    }
 #region method M
    /// <summary>
    /// Only the first call acts; once _s is 1, M returns without changing anything.
    /// </summary>
    public virtual void M() {
      if (_s==0) {
        bool _trans = false;
        _s = 1;
        StateLabel = "C";
        Can_Method0 = false;
      }
      return;
    }
 #endregion
 // private data
    int _s;
  }
 #endregion
}
