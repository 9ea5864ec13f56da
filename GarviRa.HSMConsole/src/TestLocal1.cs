/*
 * Counts F calls in public field k; F acts only in state 0, and nothing here leaves that state.
 */
namespace GarviRa.HSMConsole {
#region factory
  // auto generated type
  public class TestLocal1 {
 #region instance
    public TestLocal1() {
      _s = 0;
    }
 #endregion
    public int k;
 #region method F
    public virtual void F() {
      if (_s==0) {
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
