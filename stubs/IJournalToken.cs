// Stand-in for the adapter framework's journal token types, which can't be had here.
using System;

namespace AIS2.Adapter.Integration
{
  public interface IJournalToken
  {
  }

  [Serializable()]
  public class JournalToken : IJournalToken
  {
    private string journal = "";
    private long position;

    public string Journal
    {
      get { return this.journal; }
      set
      {
        this.journal = value;
      }
    }

    public long Position
    {
      get { return this.position; }
      set
      {
        this.position = value;
      }
    }
  }
}
