/*
 * Pairs a codec, resolution, frame rate, compression level or bitrate type with a display Name
 * built from it. The codec, resolution and frame-rate classes implement IEquatable, so
 * List.Contains and IndexOf match them on the wrapped value rather than Name. The compression and
 * bitrate classes do not override Equals, so they match only by reference. Each parameterless
 * constructor leaves Name null.
 */
using System;
using NetworkDesignTool.Model;

namespace NetworkDesignTool.ViewModel
{
   public class VideoCodecRange:IEquatable<VideoCodecRange>
    {
        public string Name { get; set; }
        public VideoCodec Codec { get; set; }

        public VideoCodecRange(VideoCodec codec)
        {
            this.Codec = codec;
            this.Name = codec.ToString();
        }
        public VideoCodecRange()
        {
        }


        public bool Equals(VideoCodecRange other)
        {
            // Throws NullReferenceException if other is null. Object.Equals and GetHashCode are
            // not overridden, so hash-based collections still compare instances by reference.
            return this.Codec == other.Codec;
        }
    }

    public class VideoResolutionRange:IEquatable<VideoResolutionRange>
    {
        public string Name { get; set; }
        public VideoResolution Resolution { get; set; }

        public VideoResolutionRange(VideoResolution resolution)
        {
            this.Resolution = resolution;
            // Example: width 1920 and height 1080 give the Name "1920X1080".
            this.Name = resolution.width + "X" + resolution.height;
        }

        public VideoResolutionRange()
        {
        }

        /// <summary>
        /// Matches on width and height, not Name, so Contains finds a resolution in a list.
        /// </summary>
        public bool Equals(VideoResolutionRange other)
        {
            return this.Resolution.width == other.Resolution.width && this.Resolution.height == other.Resolution.height;
        }



    }

    public class FramerateRange:IEquatable<FramerateRange>
    {
        public string Name { get; set; }
        public int Framerate { get; set; }

        public FramerateRange(int framerate)
        {
            this.Framerate = framerate;
            // Example: 30 gives the Name "30fps".
            this.Name = framerate + "fps";
        }

        public FramerateRange()
        {
        }


        public bool Equals(FramerateRange other)
        {
            return this.Framerate == other.Framerate;
        }
    }

    public class CompressionRange
    {
        public string Name { get; set; }
        public VideoCompression Compression { get; set; }

        public CompressionRange(VideoCompression compression)
        {
            this.Compression = compression;
            // BEST, C5, C10 and C15 get their own names; any other value is named "Worst".
            if (this.Compression == VideoCompression.BEST)
            {
                Name = "Best";
            }
            else if (this.Compression == VideoCompression.C5)
            {
                Name = "#5";
            }
            else if (this.Compression == VideoCompression.C10)
            {
                Name = "#10";
            }
            else if (this.Compression == VideoCompression.C15)
            {
                Name = "#15";
            }
            else
            {
                Name = "Worst";
            }
        }
        public CompressionRange()
        {
        }
    }

    public class BitrateTypeRange
    {
        public string Name { get; set; }
        public VideoBitrateType BitrateType { get; set; }

        public BitrateTypeRange(VideoBitrateType bitrateType)
        {
            this.BitrateType = bitrateType;
            // The Name is the enum member's name as returned by ToString.
            this.Name = bitrateType.ToString();
        }

        public BitrateTypeRange()
        {
        }
    }
}
