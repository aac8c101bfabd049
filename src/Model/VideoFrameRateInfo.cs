namespace NetworkDesignTool.Model
{
    using System;

    public class VideoFrameRateInfo
    {
        /// <summary>
        /// Maximum Frame Per Second it can reaches
        /// </summary>
        public int FrameRate;

        /// <summary>
        /// Scoring Compressions during testing
        /// </summary>
        public float[] Comp;

        /// <summary>
        /// whilst testing, this is the VBR bitrate found to produce the results.
        /// </summary>
        public int TestedVBRKbps;

        public VideoFrameRateInfo(int frameRate, int testedBitrate, float best, float comp5, float comp10, float comp15, float worst)
        {
            // Sized by the number of VideoCompression members; fewer than five makes the writes
            // below throw, and more leaves zeros at the end.
            Comp = new float[Enum.GetValues(typeof(VideoCompression)).Length];
            FrameRate = frameRate;
            TestedVBRKbps = testedBitrate;
            Comp[(int)VideoCompression.BEST] = best;
            Comp[(int)VideoCompression.C5] = comp5;
            Comp[(int)VideoCompression.C10] = comp10;
            Comp[(int)VideoCompression.C15] = comp15;
            Comp[(int)VideoCompression.WORST] = worst;
        }

        /// <summary>
        /// Leaves Comp null, so indexing it throws until it is assigned.
        /// </summary>
        public VideoFrameRateInfo()
        {

        }
    }
}
