// Stand-in for CRIWARE ADX2's sound classes (CriAtom, CriAtomCueSheet, CriAtomExAcb, CriAtomEx, CriAtomExSequencer, CriAtomSource, CriFsBinder): a host sound service kept as plain state; cue sheets load when their ACB file exists, a source "plays" (its time running) until Stop; nothing is heard.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CriFsBinder
{
}

public class CriAtomExAcb
{
    internal readonly string acbPath;
    internal readonly string awbPath;

    internal CriAtomExAcb(string acbPath, string awbPath)
    {
        this.acbPath = acbPath;
        this.awbPath = awbPath;
    }

    /// <summary>The ACB's cue table is not read, so every cue name is taken to be there.</summary>
    public bool GetCueInfo(string cueName, out CriAtomEx.CueInfo info)
    {
        info = new CriAtomEx.CueInfo { name = cueName };
        return true;
    }

    /// <summary>The ACB's cue table is not read, so the list is empty.</summary>
    public CriAtomEx.CueInfo[] GetCueInfoList()
    {
        return new CriAtomEx.CueInfo[0];
    }
}

[Serializable]
public class CriAtomCueSheet
{
    public string name = "";
    public string acbFile = "";
    public string awbFile = "";
    public CriAtomExAcb acb;
}

public static class CriAtomEx
{
    public struct CueInfo
    {
        public int id;
        public string name;
        public string userData;
        public long length;
    }

    static string registeredAcf;

    public static void RegisterAcf(CriFsBinder binder, string acfPath)
    {
        registeredAcf = acfPath;
    }
}

public static class CriAtomExSequencer
{
    public delegate void EventCbFunc(string eventParamsString);

    static EventCbFunc eventCallback;
    static string eventSeparator;

    /// <summary>Keeps the callback for sequencer events; no sequence runs here, so it is not called.</summary>
    public static void SetEventCallback(EventCbFunc func, string separator = "\t")
    {
        eventCallback = func;
        eventSeparator = separator;
    }
}

public class CriAtom : MonoBehaviour
{
    public string acfFile = "";
    public CriAtomCueSheet[] cueSheets = { };

    static CriAtom instance;
    static readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();
    static readonly Dictionary<int, float> categoryVolumesById = new Dictionary<int, float>();

    void Awake()
    {
        if (instance == null) instance = this;
    }

    void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    static CriAtom Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject("CRIWARE");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<CriAtom>();
            }
            return instance;
        }
    }

    /// <summary>Adds the sheet; its acb is set when the ACB file exists (otherwise it stays null, as a failed load).</summary>
    public static CriAtomCueSheet AddCueSheet(string name, string acbFile, string awbFile, CriFsBinder binder = null)
    {
        var self = Instance;
        var cueSheet = new CriAtomCueSheet { name = name, acbFile = acbFile, awbFile = awbFile };
        if (!string.IsNullOrEmpty(acbFile) && File.Exists(acbFile)) cueSheet.acb = new CriAtomExAcb(acbFile, awbFile);
        var list = new List<CriAtomCueSheet>(self.cueSheets);
        list.Add(cueSheet);
        self.cueSheets = list.ToArray();
        return cueSheet;
    }

    public static CriAtomCueSheet GetCueSheet(string name)
    {
        if (instance == null) return null;
        foreach (var cueSheet in instance.cueSheets)
            if (cueSheet.name == name) return cueSheet;
        return null;
    }

    public static void SetCategoryVolume(string name, float volume)
    {
        categoryVolumes[name] = volume;
    }

    public static void SetCategoryVolume(int id, float volume)
    {
        categoryVolumesById[id] = volume;
    }
}

public class CriAtomSource : MonoBehaviour
{
    public enum Status
    {
        Stop,
        Prep,
        Playing,
        PlayEnd,
        Error
    }

    [SerializeField] string _cueName = "";
    [SerializeField] string _cueSheet = "";
    [SerializeField] int _startTime;

    Status playStatus = Status.Stop;
    bool paused;
    float playTimeMs;

    public string cueName { get { return _cueName; } set { _cueName = value; } }

    public string cueSheet { get { return _cueSheet; } set { _cueSheet = value; } }

    /// <summary>Where playback starts, in milliseconds.</summary>
    public int startTime { get { return _startTime; } set { _startTime = value; } }

    public Status status { get { return playStatus; } }

    /// <summary>Playback time in milliseconds.</summary>
    public long time { get { return playStatus == Status.Stop ? 0 : (long)playTimeMs; } }

    public void Play()
    {
        playTimeMs = _startTime;
        paused = false;
        playStatus = Status.Playing;
    }

    public void Stop()
    {
        playStatus = Status.Stop;
        paused = false;
    }

    public void Pause(bool sw)
    {
        paused = sw;
    }

    void Update()
    {
        if (playStatus == Status.Playing && !paused) playTimeMs += Time.unscaledDeltaTime * 1000f;
    }
}
