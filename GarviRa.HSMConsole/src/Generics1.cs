/*
 * Alternates two printing calls: Foo acts only in state 0 and Bar only in state 1, each writing
 * its argument and handing control to the other.
 */
using System;

namespace GarviRa.HSMConsole {
#region factory
  // auto generated type
  public class Generics1<T, U> {
 #region instance
    public Generics1() {
      _s = 0;
    }
 #endregion
 #region method Foo
    public virtual void Foo(T value) {
      if (_s==0) {
        Console.WriteLine(value);
        _s = 1;
      } else
      return;
    }
 #endregion
 #region method Bar
    public virtual void Bar(U value) {
      if (_s==1) {
        Console.WriteLine(value);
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
