namespace SPC
{
    // The label enums are written with the shader property names; ShaderParamContoroller passes
    // label.ToString() to the material. _None turns that animation off.

    /// <summary>UV animation target texture</summary>
    public enum ShaderUVLabelType
    {
        _None,
        _MainTex,
    }

    /// <summary>How the UV values change: Clamp drifts by speed, AnimationCurve follows curves</summary>
    public enum ShaderUVLabelAddType
    {
        Clamp,
        AnimationCurve,
    }

    /// <summary>UV animation style: scroll offset/tiling, or step through an atlas</summary>
    public enum ShaderUVAnimeType
    {
        Offset,
        Atlus,
    }

    /// <summary>Color animation target property</summary>
    public enum ShaderColorLabelType
    {
        _None,
        _Color,
    }

    /// <summary>How a color or parameter animation repeats</summary>
    public enum ShaderParamColorAnimeType
    {
        Clamp,
        Loop,
        PingPong,
    }

    /// <summary>Float parameter animation target property</summary>
    public enum ShaderParamLabelType
    {
        _None,
    }

    /// <summary>How the float parameter changes: linearly, or along a curve</summary>
    public enum ShaderParamAddType
    {
        Linear,
        AnimationCurve,
    }

    /// <summary>Where the animated material comes from</summary>
    public enum SourceEditType
    {
        Renderer,
        MeshFilter,
        SkinnedMesh,
        TrailRender,
    }
}
