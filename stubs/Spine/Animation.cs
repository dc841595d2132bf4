// Stand-in for the Spine runtime's Spine.Animation and its timelines (color, attachment, rotate, translate, IK, transform constraint, FFD, draw order, event): keyframes are stored as the runtime stores them; nothing is posed or drawn.
using System;

namespace Spine
{
    /// <summary>
    /// Spine's Animation also has Apply and Mix, which pose a skeleton at a given time, and the
    /// frame-search helpers its timelines use. This stub keeps only the name, the timelines and the
    /// duration.
    /// </summary>
    public class Animation
    {
        public string name;
        public ExposedList<Timeline> timelines;
        public float duration;

        public Animation(string name, ExposedList<Timeline> timelines, float duration)
        {
            if (name == null) throw new ArgumentNullException("name");
            if (timelines == null) throw new ArgumentNullException("timelines");
            this.name = name;
            this.timelines = timelines;
            this.duration = duration;
        }

        public string Name { get { return name; } }
        public ExposedList<Timeline> Timelines { get { return timelines; } set { timelines = value; } }
        public float Duration { get { return duration; } set { duration = value; } }

        public override string ToString() { return name; }
    }

    /// <summary>
    /// Spine's Timeline declares Apply, which sets a skeleton's bones or slots for a time. Here the
    /// interface declares nothing, so no timeline can be applied.
    /// </summary>
    public interface Timeline
    {
    }

    /// <summary>A timeline whose frames can be stepped (no interpolation to the next key).</summary>
    public abstract class CurveTimeline : Timeline
    {
        protected const float LINEAR = 0, STEPPED = 1;
        internal float[] curves;

        protected CurveTimeline(int frameCount)
        {
            if (frameCount <= 0) throw new ArgumentException("frameCount must be > 0: " + frameCount, "frameCount");
            // Each gap between frames gets a single float that holds only linear or stepped.
            // Spine's CurveTimeline keeps a block of bezier samples for each gap and also offers
            // SetCurve and GetCurvePercent, which this stub lacks.
            curves = new float[frameCount - 1];
        }

        public int FrameCount { get { return curves.Length + 1; } }

        public void SetLinear(int frameIndex) { curves[frameIndex] = LINEAR; }

        public void SetStepped(int frameIndex) { curves[frameIndex] = STEPPED; }
    }

    public class ColorTimeline : CurveTimeline
    {
        public const int ENTRIES = 5;
        public int slotIndex;
        public float[] frames;

        public ColorTimeline(int frameCount) : base(frameCount) { frames = new float[frameCount * ENTRIES]; }

        public int SlotIndex { get { return slotIndex; } set { slotIndex = value; } }
        public float[] Frames { get { return frames; } set { frames = value; } }

        public void SetFrame(int frameIndex, float time, float r, float g, float b, float a)
        {
            frameIndex *= ENTRIES;
            frames[frameIndex] = time;
            frames[frameIndex + 1] = r;
            frames[frameIndex + 2] = g;
            frames[frameIndex + 3] = b;
            frames[frameIndex + 4] = a;
        }
    }

    public class AttachmentTimeline : Timeline
    {
        public int slotIndex;
        public float[] frames;
        string[] attachmentNames;

        public AttachmentTimeline(int frameCount)
        {
            frames = new float[frameCount];
            attachmentNames = new string[frameCount];
        }

        public int SlotIndex { get { return slotIndex; } set { slotIndex = value; } }
        public float[] Frames { get { return frames; } set { frames = value; } }
        public string[] AttachmentNames { get { return attachmentNames; } set { attachmentNames = value; } }
        public int FrameCount { get { return frames.Length; } }

        public void SetFrame(int frameIndex, float time, string attachmentName)
        {
            frames[frameIndex] = time;
            attachmentNames[frameIndex] = attachmentName;
        }
    }

    public class RotateTimeline : CurveTimeline
    {
        public const int ENTRIES = 2;
        public int boneIndex;
        public float[] frames;

        public RotateTimeline(int frameCount) : base(frameCount) { frames = new float[frameCount * ENTRIES]; }

        public int BoneIndex { get { return boneIndex; } set { boneIndex = value; } }
        public float[] Frames { get { return frames; } set { frames = value; } }

        public void SetFrame(int frameIndex, float time, float degrees)
        {
            frameIndex *= ENTRIES;
            frames[frameIndex] = time;
            frames[frameIndex + 1] = degrees;
        }
    }

    public class TranslateTimeline : CurveTimeline
    {
        public const int ENTRIES = 3;
        public int boneIndex;
        public float[] frames;

        public TranslateTimeline(int frameCount) : base(frameCount) { frames = new float[frameCount * ENTRIES]; }

        public int BoneIndex { get { return boneIndex; } set { boneIndex = value; } }
        public float[] Frames { get { return frames; } set { frames = value; } }

        public void SetFrame(int frameIndex, float time, float x, float y)
        {
            frameIndex *= ENTRIES;
            frames[frameIndex] = time;
            frames[frameIndex + 1] = x;
            frames[frameIndex + 2] = y;
        }
    }

    public class IkConstraintTimeline : CurveTimeline
    {
        public const int ENTRIES = 3;
        public int ikConstraintIndex;
        public float[] frames;

        public IkConstraintTimeline(int frameCount) : base(frameCount) { frames = new float[frameCount * ENTRIES]; }

        public int IkConstraintIndex { get { return ikConstraintIndex; } set { ikConstraintIndex = value; } }
        public float[] Frames { get { return frames; } set { frames = value; } }

        public void SetFrame(int frameIndex, float time, float mix, int bendDirection)
        {
            frameIndex *= ENTRIES;
            frames[frameIndex] = time;
            frames[frameIndex + 1] = mix;
            frames[frameIndex + 2] = bendDirection;
        }
    }

    public class TransformConstraintTimeline : CurveTimeline
    {
        public const int ENTRIES = 5;
        public int transformConstraintIndex;
        public float[] frames;

        public TransformConstraintTimeline(int frameCount) : base(frameCount) { frames = new float[frameCount * ENTRIES]; }

        public int TransformConstraintIndex { get { return transformConstraintIndex; } set { transformConstraintIndex = value; } }
        public float[] Frames { get { return frames; } set { frames = value; } }

        public void SetFrame(int frameIndex, float time, float rotateMix, float translateMix, float scaleMix, float shearMix)
        {
            frameIndex *= ENTRIES;
            frames[frameIndex] = time;
            frames[frameIndex + 1] = rotateMix;
            frames[frameIndex + 2] = translateMix;
            frames[frameIndex + 3] = scaleMix;
            frames[frameIndex + 4] = shearMix;
        }
    }

    public class FfdTimeline : CurveTimeline
    {
        public int slotIndex;
        public float[] frames;
        float[][] frameVertices;
        public Attachment attachment;

        public FfdTimeline(int frameCount) : base(frameCount)
        {
            frames = new float[frameCount];
            frameVertices = new float[frameCount][];
        }

        public int SlotIndex { get { return slotIndex; } set { slotIndex = value; } }
        public float[] Frames { get { return frames; } set { frames = value; } }
        public float[][] Vertices { get { return frameVertices; } set { frameVertices = value; } }
        public Attachment Attachment { get { return attachment; } set { attachment = value; } }

        public void SetFrame(int frameIndex, float time, float[] vertices)
        {
            frames[frameIndex] = time;
            frameVertices[frameIndex] = vertices;
        }
    }

    public class DrawOrderTimeline : Timeline
    {
        public float[] frames;
        int[][] drawOrders;

        public DrawOrderTimeline(int frameCount)
        {
            frames = new float[frameCount];
            drawOrders = new int[frameCount][];
        }

        public float[] Frames { get { return frames; } set { frames = value; } }
        public int[][] DrawOrders { get { return drawOrders; } set { drawOrders = value; } }
        public int FrameCount { get { return frames.Length; } }

        public void SetFrame(int frameIndex, float time, int[] drawOrder)
        {
            frames[frameIndex] = time;
            drawOrders[frameIndex] = drawOrder;
        }
    }

    public class EventTimeline : Timeline
    {
        public float[] frames;
        Event[] events;

        public EventTimeline(int frameCount)
        {
            frames = new float[frameCount];
            events = new Event[frameCount];
        }

        public float[] Frames { get { return frames; } set { frames = value; } }
        public Event[] Events { get { return events; } set { events = value; } }
        public int FrameCount { get { return frames.Length; } }

        public void SetFrame(int frameIndex, Event e)
        {
            frames[frameIndex] = e.Time;
            events[frameIndex] = e;
        }
    }
}
