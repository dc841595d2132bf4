/*
 * Animates one material's texture UV offset and scale, a color, and a float shader property over
 * time, or writes the animated color into the vertex colors of a mesh clone. Start picks the
 * target from sourceEdit: a material of the Renderer or TrailRenderer, or a copy of the MeshFilter
 * or SkinnedMeshRenderer mesh. Start also stores the atlas tile size and, when needed, the
 * starting float value. Update then runs the UV, color and float steps in that order each frame,
 * all timed from startTime, which OnEnable resets together with the color timer and the atlas
 * frame index.
 */
using UnityEngine;

namespace SPC
{
    [AddComponentMenu("Creative-Tool/Shader/ShaderParamContoroller")]
    //shader material animetion class 
    public class ShaderParamContoroller : MonoBehaviour
    {


        public int materialIndex = 0;//shader's material index
        public ShaderUVLabelType UVLabel = ShaderUVLabelType._MainTex;//uv label
        public ShaderUVLabelAddType UVLabelAdd = ShaderUVLabelAddType.Clamp;//uv label set method
        public ShaderUVAnimeType UVAnime = ShaderUVAnimeType.Offset;//uv animetion style
        public Vector2 offset = Vector2.zero;//offset speed
        public Vector2 scale = Vector2.zero;//scale speed
        public AnimationCurve offsetXAnimation = new AnimationCurve(new Keyframe(0, 0f), new Keyframe(1f, 0f));//x axis position anime
        public AnimationCurve offsetYAnimation = new AnimationCurve(new Keyframe(0, 0f), new Keyframe(1f, 0f));//y axis position anime
        public AnimationCurve scaleXAnimation = new AnimationCurve(new Keyframe(0, 1f), new Keyframe(1f, 1f));// x axisscale anime
        public AnimationCurve scaleYAnimation = new AnimationCurve(new Keyframe(0, 1f), new Keyframe(1f, 1f));// y axis scale anime
        public ShaderColorLabelType ColorLabel = ShaderColorLabelType._Color;//shader color type
        public Gradient gradient = new Gradient();//gradient color anime
        public ShaderParamColorAnimeType colorAnimetype = ShaderParamColorAnimeType.Clamp;//color anime style
        public ShaderParamLabelType ParamLabel = ShaderParamLabelType._None;//parameter item
        public ShaderParamAddType paramAdd = ShaderParamAddType.Linear;//parameter anime style
        public float addNum = 0;//per second
        public float timeScale = 1.0f;//anime time coefficient
        public ShaderParamColorAnimeType paramAnimetype = ShaderParamColorAnimeType.Clamp;//parameter anime method
        public AnimationCurve animationCurve = AnimationCurve.Linear(0, 0, 1, 1);//parameter animation curve
        public float addNumMax = 1.0f;//max addnumber for clamp and pingpong
        public float addNumMin = 0.0f;//min addnumber for clamp and pingpong

        public int xTile = 1;//xtile number
        public int yTile = 1;//ytile number

        public bool randomAtlusStart = false;//set atlus start point random
        public AnimationCurve atlusAnimation = AnimationCurve.Linear(0, 0, 1, 0);//atlus animation curve

        private float startTime;//anime start time
        private float xAdd;//per left move scale
        private float yAdd;//per up move scale
        private float atlusRandomTime;//random start add time
        private int nowIndex = -1;//record now anime index
        private float totalTime;//total time for linear
        public Vector2 _atlusAnimation = Vector2.zero;//for atlus show
        public float _atlusTimeScale = 1;//for atlus show
        private float colorTime = 0;//for pingpang and clamp
        private bool isColorTimeReverse = false;//pingpang finish,start to go back
        private bool isParamTimeReverse = false;//pingpang finish,start to go back
        public SourceEditType sourceEdit = SourceEditType.Renderer;//source type
        private Material mat;//material
        private Mesh mesh;
        /// <summary>
        /// Float value read in Start that the Linear Loop mode restores whenever the value leaves
        /// the range addNumMin to addNumMax.
        /// </summary>
        float defultParamNum;

        private SkinnedMeshRenderer skinnedMeshRenderer;//skinned mesh render
        private MeshFilter meshFilter;//meshfilter
        private Color[] meshColor;//meshColor

        void Start()
        {
            startTime = Time.time;

            if (sourceEdit == SourceEditType.Renderer)
            {
                // Renderer.materials gives this renderer its own material instances, so the
                // animation does not reach other objects that share the material; materialIndex
                // must lie within the array.
                mat = gameObject.GetComponent<Renderer>().materials[materialIndex];
            }
            else
                if (sourceEdit == SourceEditType.MeshFilter)
                {
                    meshFilter = gameObject.GetComponent<MeshFilter>();
                    // Works on a clone so the color writes in Update do not change the shared mesh
                    // asset; OnDestroy clears and destroys it.
                    mesh = Instantiate(meshFilter.sharedMesh);

                    mesh.vertices = meshFilter.sharedMesh.vertices;
                    mesh.triangles = meshFilter.sharedMesh.triangles;
                    mesh.uv = meshFilter.sharedMesh.uv;
                    // One color slot per vertex, refilled every frame in Update.
                    meshColor = new Color[mesh.vertices.Length];
                }
                else if (sourceEdit == SourceEditType.SkinnedMesh)
                {
                    skinnedMeshRenderer = gameObject.GetComponent<SkinnedMeshRenderer>();
                    mesh = Instantiate(skinnedMeshRenderer.sharedMesh);

                    mesh.vertices = skinnedMeshRenderer.sharedMesh.vertices;
                    mesh.triangles = skinnedMeshRenderer.sharedMesh.triangles;
                    mesh.uv = skinnedMeshRenderer.sharedMesh.uv;
                    meshColor = new Color[mesh.vertices.Length];
                }
                else if (sourceEdit == SourceEditType.TrailRender)
                {
                    mat = gameObject.GetComponent<TrailRenderer>().materials[materialIndex];
                    // For trails the UV step always uses _MainTex, whatever was set in the
                    // inspector.
                    UVLabel = ShaderUVLabelType._MainTex;
                }
            if (ParamLabel != ShaderParamLabelType._None)
            {
                if (sourceEdit == SourceEditType.Renderer || sourceEdit == SourceEditType.TrailRender)
                {
                    if (paramAdd == ShaderParamAddType.Linear && paramAnimetype == ShaderParamColorAnimeType.Loop)
                    {
                        // The enum name serves as the shader property name, and the current value
                        // is kept as the restart point of the Linear Loop mode.
                        defultParamNum = mat.GetFloat(ParamLabel.ToString());
                    }
                }
                    
            }

            if (UVAnime == ShaderUVAnimeType.Atlus)
            {
                // Tile size in UV units: xTile 4 gives 0.25 per column, yTile 2 gives 0.5 per row.
                xAdd = 1.0f / xTile;
                yAdd = 1.0f / yTile;

                if (randomAtlusStart)
                {
                    // Shifts the curve's timeline by a random amount up to its last key time, so
                    // copies start on different frames; the curve needs at least one key.
                    atlusRandomTime = Random.Range(0, atlusAnimation[atlusAnimation.length - 1].time);
                }

                // The texture scale shows exactly one tile, so the Atlus step in Update only has
                // to move the offset.
                mat.SetTextureScale("_MainTex", new Vector2(xAdd, yAdd));
            }
        }

        void Update()
        {
            // Seconds since Start or the last OnEnable; every curve-driven step evaluates at this
            // value.
            totalTime = Time.time - startTime;


            switch (UVLabel)
            {
                case ShaderUVLabelType._None:
                    break;
                default:
                    if (sourceEdit == SourceEditType.Renderer || sourceEdit == SourceEditType.TrailRender)
                    {
                        switch (UVAnime)
                        {
                            case ShaderUVAnimeType.Offset:
                                // Clamp mode drifts the current offset and scale by the speed
                                // fields every frame, reading back the material's values, so the
                                // change accumulates without bound; offset.x 0.5 moves the x
                                // offset by -0.5 per second.
                                if (UVLabelAdd == ShaderUVLabelAddType.Clamp)
                                {
                                    mat.SetTextureOffset(UVLabel.ToString(), new Vector2(mat.GetTextureOffset(UVLabel.ToString()).x - Time.deltaTime * offset.x,
                                  mat.GetTextureOffset(UVLabel.ToString()).y - Time.deltaTime * offset.y));

                                    mat.SetTextureScale(UVLabel.ToString(), new Vector2(mat.GetTextureScale(UVLabel.ToString()).x - Time.deltaTime * scale.x,
                                        mat.GetTextureScale(UVLabel.ToString()).y - Time.deltaTime * scale.y));
                                }
                                else
                                {
                                    // Other modes set offset and scale straight from the curves at
                                    // totalTime, discarding earlier values.
                                    mat.SetTextureOffset(UVLabel.ToString(), new Vector2(offsetXAnimation.Evaluate(totalTime), offsetYAnimation.Evaluate(totalTime)));
                                    mat.SetTextureScale(UVLabel.ToString(), new Vector2(scaleXAnimation.Evaluate(totalTime), scaleYAnimation.Evaluate(totalTime)));

                                }

                                break;
                            case ShaderUVAnimeType.Atlus:
                                // The frame index is the floored curve value, and the offset is
                                // written only when that index changes.
                                if (nowIndex != (int)(Mathf.Floor(atlusAnimation.Evaluate(totalTime + atlusRandomTime))))
                                {
                                    nowIndex = (int)Mathf.Floor(atlusAnimation.Evaluate(totalTime + atlusRandomTime));

                                    // Frames run left to right from the top row: with xTile 4 and
                                    // yTile 2, frame 5 gives x = (5 % 4) * 0.25 = 0.25 and y = (2
                                    // - 1 - 5 / 4) * 0.5 = 0, the second tile of the bottom row,
                                    // while frame 0 maps to (0, 0.5).
                                    mat.SetTextureOffset("_MainTex", new Vector2((1 + nowIndex % xTile - 1) * xAdd, (yTile - 1 - Mathf.Floor(nowIndex / xTile)) * yAdd));
                                }

                                break;
                        }
                    }
                    break;
            }

            switch (ColorLabel)
            {
                case ShaderColorLabelType._None:
                    break;
                default:

                    switch (colorAnimetype)
                    {
                        case ShaderParamColorAnimeType.Clamp:
                            // colorTime stops advancing once it passes timeScale, holding the
                            // color near the end of the gradient.
                            if (colorTime <= timeScale) colorTime += Time.deltaTime;
                            break;
                        case ShaderParamColorAnimeType.Loop:
                            colorTime += Time.deltaTime;
                            // Loop wraps to 0 after timeScale seconds, restarting the gradient
                            // from its start.
                            if (colorTime > timeScale)
                            {
                                colorTime = 0;
                            }

                            break;
                        case ShaderParamColorAnimeType.PingPong:
                            if (isColorTimeReverse)
                            {
                                colorTime -= Time.deltaTime;
                            }
                            else
                            {
                                colorTime += Time.deltaTime;
                            }
                            // PingPong clamps at either end and flips direction, so colorTime
                            // sweeps from 0 to timeScale and back.
                            if (colorTime > timeScale)
                            {
                                isColorTimeReverse = true;
                                colorTime = timeScale;
                            }
                            else
                                if (colorTime < 0)
                                {
                                    isColorTimeReverse = false;
                                    colorTime = 0;
                                }
                            break;
                        default:
                            break;
                    }
                    // The gradient position is colorTime divided by timeScale, so timeScale 2 and
                    // colorTime 1 sample the middle of the gradient.
                    if (sourceEdit == SourceEditType.TrailRender || sourceEdit == SourceEditType.Renderer)
                        mat.SetColor(ColorLabel.ToString(), gradient.Evaluate(colorTime / timeScale));
                    else
                    {
                        // Mesh sources get one uniform vertex color instead of a material
                        // property, and the clone is reassigned to the component every frame.
                        Color meshColors = gradient.Evaluate(colorTime / timeScale);
                        for (int i = 0; i < meshColor.Length; i++)
                        {
                            meshColor[i] = meshColors;
                        }
                        mesh.colors = meshColor;
                        if (sourceEdit == SourceEditType.MeshFilter)
                        {
                            meshFilter.sharedMesh = mesh;
                        }
                        else
                        {
                            skinnedMeshRenderer.sharedMesh = mesh;
                        }
                    }

                    break;
            }


            switch (ParamLabel)
            {
                case ShaderParamLabelType._None:
                    break;
                default:
                    if (sourceEdit == SourceEditType.Renderer || sourceEdit == SourceEditType.TrailRender)
                    {
                        switch (paramAdd)
                        {
                            case ShaderParamAddType.Linear:
                                switch (paramAnimetype)
                                {
                                    case ShaderParamColorAnimeType.Clamp:
                                        // Linear Clamp adds addNum per second only while the value
                                        // lies strictly between the bounds, so it stops after
                                        // crossing one and never moves if it starts at or outside
                                        // them.
                                        if (addNumMin < mat.GetFloat(ParamLabel.ToString()) &&
                                            mat.GetFloat(ParamLabel.ToString()) < addNumMax)
                                        {
                                            mat.SetFloat(ParamLabel.ToString(), mat.GetFloat(ParamLabel.ToString()) +
                                                addNum * Time.deltaTime);
                                        }
                                        break;
                                    case ShaderParamColorAnimeType.Loop:
                                        // Linear Loop restarts from the value captured in Start
                                        // once the value leaves the closed range, then keeps
                                        // adding; with min 0, max 1, start 0.2 and addNum 0.5 the
                                        // value climbs past 1, and the next frame it jumps back to
                                        // 0.2 before adding.
                                        if (!(addNumMin <= mat.GetFloat(ParamLabel.ToString())
                                            && mat.GetFloat(ParamLabel.ToString()) <= addNumMax))
                                        {
                                            mat.SetFloat(ParamLabel.ToString(), defultParamNum);
                                        }
                                        mat.SetFloat(ParamLabel.ToString(), mat.GetFloat(ParamLabel.ToString()) + addNum * Time.deltaTime);
                                        break;
                                    case ShaderParamColorAnimeType.PingPong:
                                        // PingPong steps in the current direction, then clamps to
                                        // whichever bound was crossed and reverses; OnEnable does
                                        // not reset isParamTimeReverse, so a re-enabled object
                                        // keeps its direction.
                                        if (isParamTimeReverse)
                                        {
                                            mat.SetFloat(ParamLabel.ToString(), mat.GetFloat(ParamLabel.ToString()) -
                                                addNum * Time.deltaTime);
                                        }
                                        else
                                        {
                                            mat.SetFloat(ParamLabel.ToString(), mat.GetFloat(ParamLabel.ToString()) +
                                                addNum * Time.deltaTime);
                                        }

                                        if (mat.GetFloat(ParamLabel.ToString()) < addNumMin)
                                        {
                                            isParamTimeReverse = false;
                                            mat.SetFloat(ParamLabel.ToString(), addNumMin);
                                        }
                                        else
                                           if (mat.GetFloat(ParamLabel.ToString()) > addNumMax)
                                        {
                                            isParamTimeReverse = true;
                                            mat.SetFloat(ParamLabel.ToString(), addNumMax);
                                        }
                                        break;
                                    default:
                                        break;
                                }


                                break;
                            case ShaderParamAddType.AnimationCurve:
                                // AnimationCurve mode ignores addNum and the bounds and sets the
                                // value from the curve at totalTime.
                                mat.SetFloat(ParamLabel.ToString(), animationCurve.Evaluate(totalTime));
                                break;


                        }
                    }
                    break;
            }
        }//Update

        /// <summary>
        /// Restarts every timed animation when the component is re-enabled; the float property is
        /// not restored and keeps its current value.
        /// </summary>
        void OnEnable()
        {
            startTime = Time.time;
            totalTime = 0;
            colorTime = 0;
            nowIndex = -1;
        }

        void OnDestroy()
        {
            // Only mesh sources create a clone, so material sources leave here.
            if (mesh == null)
            {
                return;
            }

            mesh.Clear();
            Destroy(mesh);
        }
    }
}
