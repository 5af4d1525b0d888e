/*
 * Holds the in-memory stream that history subclasses append to; reading GetHistoryStream closes it
 * and returns its bytes.
 */
using System.Linq;
using System.IO;

namespace CFXGenerator
{
  public abstract class CFXHistory
  {
    protected MemoryStream historyStream;

    public CFXHistory()
    {
      this.historyStream = new MemoryStream();
    }

    public byte[] GetHistoryStream
    {
      get
      {
        this.historyStream.Close();
        return this.historyStream.ToArray();
      }
    }
  }
}
