/*
 * Reads an HTTP status from the start of a WWW error text, e.g. "404 Not Found" gives 404. A
 * missing error or text without a leading number gives 0, which is below the 400 threshold.
 */
using System;
using UnityEngine;

namespace Aries.Http
{
public static class WWWExt
{
    public static int ErrorStatusCode(this WWW www)
    {
        if (www.error != null) {
            var tokens = www.error.Split(new char[] { ' ', ':' });
            int code;
            if (0 < tokens.Length && int.TryParse(tokens[0], out code)) {
                return code;
            }
        }
        return 0;
    }

    public static bool HasErrorStatusCode(this WWW www)
    {
        return 400 <= www.ErrorStatusCode();
    }
}
}
