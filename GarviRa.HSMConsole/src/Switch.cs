/*
 * Two-state toggle: each Test call flips _s between 0 and 1, so twenty calls end back at 0.
 */
namespace GarviRa.HSMConsole {
#region factory
  // auto generated type
  public class Switch {
 #region instance
    public Switch() {
      _s = 0;
    }
 #endregion
 #region method Test
    public virtual void Test() {
      if (_s==0) {
        _s = 1;
      } else
      if (_s==1) {
        _s = 0;
      } else
      return;
    }
 #endregion
 // private data
    int _s;
  }
 #endregion
}
