/*
 * F toggles _s between 0 and 1, and K increments the public counter k only in state 1, that is
 * after an odd number of F calls.
 */
namespace GarviRa.HSMConsole {
#region factory
  // auto generated type
  public class TestSwitch1 {
 #region instance
    public TestSwitch1() {
      _s = 0;
    }
 #endregion
    public int k;
 #region method F
    public virtual void F() {
      if (_s==0) {
        _s = 1;
      } else
      if (_s==1) {
        _s = 0;
      } else
      return;
    }
 #endregion
 #region method K
    public virtual void K() {
      if (_s==1) {
        k++;
      } else
      return;
    }
 #endregion
 // private data
    int _s;
  }
 #endregion
}
