/*
 * Two-state toggle: each Px call flips _s between 0 and 1 with no other effect.
 */
namespace GarviRa.HSMConsole {
#region factory
  // auto generated type
  public class Strategy {
 #region instance
    public Strategy() {
      _s = 0;
    }
 #endregion
 #region method Px
    public virtual void Px() {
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
