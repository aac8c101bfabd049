/*
 * Pairs a VideoComplexity value with a display name taken from its ToString() text. The
 * parameterless constructor leaves Name null and Complexity at its default.
 */
using NetworkDesignTool.Model;
using System;

namespace NetworkDesignTool.ViewModel
{
    public class VideoComplexRange
    {
        public String Name
        {
            get;
            set;
        }

        public VideoComplexity Complexity
        {
            get;
            set;
        }

        public VideoComplexRange(VideoComplexity complexity)
        {
            Complexity = complexity;
            Name = complexity.ToString();
        }

        public VideoComplexRange()
        {
            
        }
    }
}
