/*
 * Holds one error entry from a response; the event manager reads code to pick the error category.
 * ToString gives "@name too long" for field "name", or just the reason when field is empty.
 */
namespace Aries.Http
{
public class TelvonexResError
{
    public string domain;
    public int code;
    public string field;
    public string reason;
    
    public TelvonexResError ()
    {}

    public override string ToString()
    {
        if (string.IsNullOrEmpty(field)) {
            return reason;
        }
        return string.Format("@{0} {1}", field, reason);
    }
}

}
