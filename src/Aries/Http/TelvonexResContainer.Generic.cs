/*
 * Holds a decoded response payload together with its ctag and errors and formats them as text;
 * TelvonexEmptyRes marks calls with no response data.
 */
namespace Aries.Http
{
public class TelvonexEmptyRes : ResBase, TelvonexResBase {}

public class TelvonexResContainer<T> : TelvonexResContainer
{
    // reflection でセットするので readonly へ変更しないこと(msgpack-cli)
    public T payload;
    
    public TelvonexResContainer()
    {
    }

    public override string ToString()
    {
        var sb = new System.Text.StringBuilder();
        if (payload != null) {
            sb.Append(payload.ToString());
        } else {
            sb.Append("(null)");
        }
        if (!string.IsNullOrEmpty(this.ctag)) {
            sb.AppendFormat("\nctag = \"{0}\"", this.ctag);
        }
        if (this.HasError()) {
            foreach (var elem in errors) {
                sb.AppendFormat("\n[error] {0}", elem);
            }
        }
        return sb.ToString();
    }
}
}
