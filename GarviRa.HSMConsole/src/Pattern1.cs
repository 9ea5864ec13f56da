/*
 * Counts occurrences of the bit pattern 0,1,1,0,0 in a stream fed one bit per call, p0 for a 0 and
 * p1 for a 1. _s is how many leading pattern bits the recent input matches, and overlapping
 * matches are counted.
 */
using System.Collections.Generic;

namespace GarviRa.HSMConsole {
#region factory
  // auto generated type
  public class Pattern1 {
 #region instance
    public Pattern1() {
      _s = 0;
    }
 #endregion
 #region method Trouve
    void Trouve() {
      count++;
    }
 #endregion
 #region method p1
    public virtual void p1() {
      if (_s==0) {
        return;
      }
      if (_s==1) {
        _s = 2;
      } else
      if (_s==2) {
        _s = 3;
      } else
      if (_s==3) {
        _s = 0;
      } else
      if (_s==4) {
        _s = 2;
      } else
      if (_s==5) {
        _s = 2;
      } else
      return;
    }
 #endregion
 #region method p0
    public virtual void p0() {
      if (_s==0) {
        _s = 1;
      } else
      if (_s==1) {
        return;
      } else
      if (_s==2) {
        _s = 1;
      } else
      if (_s==3) {
        _s = 4;
      } else
      if (_s==4) {
        // The fifth matching bit completes 01100; state 5 keeps the trailing 0, so the next bit
        // can continue a new match.
        Trouve();
        _s = 5;
      } else
      if (_s==5) {
        _s = 1;
      } else
      return;
    }
 #endregion
    public List<int> list = new List<int>();
    public int count = 0;
 // private data
    int _s;
  }
 #endregion
}
