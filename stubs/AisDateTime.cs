// Stand-in for the adapter framework's AisDateTime, which can't be had here.
using System;

namespace AIS2.Adapter.Data.Types
{
  [Serializable()]
  public struct AisDateTime
  {
    public static readonly AisDateTime Null = new AisDateTime();

    private DateTime? value;

    public DateTime? Value
    {
      get { return this.value; }
      set
      {
        this.value = value;
      }
    }
  }
}
