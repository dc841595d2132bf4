/*
 * Holds failed API calls that wait for the user's choice. Retry forces each one to run again and
 * Abandon cancels each one, and both empty the queue first.
 */
using System;
using System.Collections.Generic;

namespace Aries.Http
{
public class TelvonexAPIErrorQueue
{
    public static TelvonexAPIErrorQueue Instance = new TelvonexAPIErrorQueue();

    private IList<ITelvonexAPI> list = new List<ITelvonexAPI>();
    
    public void Add(ITelvonexAPI api)
    {
        // Duplicates are ignored, so MakeActive runs once per queued call.
        if (!list.Contains(api)) {
            api.MakeActive();
            list.Add(api);
        }
    }

    public void Remove(ITelvonexAPI api)
    {
        list.Remove(api);
    }

    public void Abandon()
    {
        // Working on a copy after clearing lets callbacks re-add entries without disturbing the
        // loop; re-added calls wait for the next round.
        var _list = new List<ITelvonexAPI>(list);
        list.Clear();
        _list.ForEach(api => {
            api.Cancel();
        });
    }

    public void Retry()
    {
        var _list = new List<ITelvonexAPI>(list);
        list.Clear();
        _list.ForEach(api => {
            api.Retry(forcedly: true);
        });
    }
}
}
