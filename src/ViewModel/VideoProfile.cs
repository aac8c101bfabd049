/*
 * Holds one video stream profile for binding and derives its bandwidth from a table loaded for the
 * chosen bandwidth type. Setting BandwidthType loads that table from the shared DataManager and
 * starts a cascade: the codec list is rebuilt and set to its first entry, which rebuilds the
 * resolutions, which rebuild the framerates, each time picking the first entry. MaxKbps then comes
 * from the table, and BandwidthMbps is recomputed whenever an input changes. Until BandwidthType
 * is set, the codec, resolution and framerate lists stay empty and table lookups are skipped.
 * IsActive, Codec and BitrateType together decide whether the bitrate type and the bitrate may be
 * edited.
 */
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.Model;
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Telerik.Windows.Controls;


namespace NetworkDesignTool.ViewModel
{
    public class VideoProfile : ViewModelBase
    {
        private bool isActive;
        private bool isBitrateEditable;
        private bool isBitrateTypeActive;
        private double bandwidthMbps;
        private String bandwidthType;
        private VideoComplexity complexity;

        public String maxKbpsRangeHeader = "Max Kbps";
        private ObservableCollection<VideoCodecRange> codecsRange;
        private ObservableCollection<VideoResolutionRange> resolutionsRange;
        private ObservableCollection<FramerateRange> frameratesRange;
        private ObservableCollection<CompressionRange> compressionsRange;
        private ObservableCollection<BitrateTypeRange> bitrateTypesRange;

        /// <summary>
        /// Writing these public fields directly skips their setters, so no change notification,
        /// list rebuild or bandwidth update follows.
        /// </summary>
        public VideoCodec codec;
        public VideoResolution resolution;
        public int framerate;
        public VideoCompression compression;
        public VideoBitrateType bitrateType;
        private int maxKbps;
        /// <summary>
        /// Table for the current BandwidthType, null until one is set; every table lookup in the
        /// class checks it for null first.
        /// </summary>
        private BandwidthInfo bandwidthInfo;
       

        public int ID { get; set; }
        public string Name { get; set; }
    
        /// <summary>
        /// The codec, resolution and framerate lists start empty and are filled from the table,
        /// while the compression and bitrate type choices are fixed and exist from construction on.
        /// </summary>
        public VideoProfile()
	    {
            
            this.codecsRange = new ObservableCollection<VideoCodecRange>();
            this.resolutionsRange = new ObservableCollection<VideoResolutionRange>();
            this.frameratesRange = new ObservableCollection<FramerateRange>();
            this.compressionsRange = new ObservableCollection<CompressionRange>();
            this.compressionsRange.Add(new CompressionRange(VideoCompression.BEST));
            this.compressionsRange.Add(new CompressionRange(VideoCompression.C5));
            this.compressionsRange.Add(new CompressionRange(VideoCompression.C10));
            this.compressionsRange.Add(new CompressionRange(VideoCompression.C15));
            this.compressionsRange.Add(new CompressionRange(VideoCompression.WORST));

            this.bitrateTypesRange = new ObservableCollection<BitrateTypeRange>();
            this.bitrateTypesRange.Add(new BitrateTypeRange(VideoBitrateType.CBR));
            this.bitrateTypesRange.Add(new BitrateTypeRange(VideoBitrateType.VBR));
    	}

        public int MaxKbps
        {
            get { return this.maxKbps; }
            set 
            {
                // An unchanged value returns early without recomputing bandwidth, which is why
                // SetDefaultKbps calls UpdateBandwidthMbps itself afterwards.
                if (this.maxKbps != value)
                {
                    this.maxKbps = value;

                    this.OnPropertyChanged("MaxKbps");
                    this.UpdateBandwidthMbps();
                }
            }
        }


        public double BandwidthMbps
        {
            get { return this.bandwidthMbps; }
            set
            {
                if (value != this.bandwidthMbps)
                {
                    this.bandwidthMbps = value;
                    this.OnPropertyChanged("BandwidthMbps");
                }
            }
        }

        public string BandwidthType
        {
            get { return this.bandwidthType; }
            set
            {
                if ( this.bandwidthType != value)
                {
                    this.bandwidthType = value;
                    this.OnPropertyChanged("BandwidthType");
                    // The table must be in place before BuildCodecRanges, which reads it; a null
                    // result empties the codec list and stops there.
                    this.bandwidthInfo = Singleton<DataManager>.Instance.BandwidthDB.GetBandwidthInfo(this.bandwidthType);

                    this.BuildCodecRanges();
                }
            }
        }

        public VideoCodec Codec
        {
            get { return this.codec; }
            set
            {
                if (this.codec != value)
                {
                    this.codec = value;
                    this.OnPropertyChanged("Codec");

                    // MJPEG offers no bitrate type choice, and an inactive profile keeps it locked.
                    if (this.codec == VideoCodec.MJPEG)
                        this.IsBitrateTypeActive = false;
                    else
                        this.IsBitrateTypeActive = this.isActive;

                    // Rebuilding resolutions before the bitrate type is reset makes each new codec
                    // start from its first resolution and framerate. Forcing VBR afterwards then
                    // switches MaxKbps to the tested VBR value if the type was CBR.
                    this.BuildResolutionRanges();
                    this.BitrateType = VideoBitrateType.VBR;
                }
                
            }
        }


        public VideoComplexity Complexity
        {
            get { return this.complexity; }
            set
            {
                if (this.complexity != value)
                {
                    this.complexity = value;
                    this.OnPropertyChanged("Complexity");

                    // Only the bandwidth figure is recomputed here. The codec, resolution and
                    // framerate lists, which come from the complexity entry, are not rebuilt.
                    this.UpdateBandwidthMbps();
                }
                
            }
        }

        public VideoResolution Resolution
        {
            get { return this.resolution; }
            set
            {
                // There is no equality check, so every assignment, even of the same resolution,
                // rebuilds the framerate list and resets Framerate to its first entry.
                this.resolution = value;
                this.OnPropertyChanged("Resolution");

                this.BuildFramerateRanges();
            }
        }

        public int Framerate
        {
            get { return this.framerate; }
            set
            {
                this.framerate = value;
                this.OnPropertyChanged("Framerate");

                // Under VBR a new framerate takes the tested VBR kbps for the current complexity,
                // codec, resolution and framerate. Under CBR, MaxKbps keeps its value and only the
                // bandwidth is recomputed.
                if (BitrateType == VideoBitrateType.VBR && this.bandwidthInfo != null)
                {
                    VideoCodecInfo codecInfo = this.bandwidthInfo.ComplexList[this.complexity].CodecList[this.Codec];

                    if (this.BitrateType == VideoBitrateType.VBR)
                        this.MaxKbps = codecInfo.ResolutionList[this.Resolution].FrameRateList[this.Framerate].TestedVBRKbps;
                }

                this.UpdateBandwidthMbps();
            }
        }

        public VideoCompression Compression
        {
            get { return this.compression; }
            set
            {
                this.compression = value;
                this.OnPropertyChanged("Compression");

                this.UpdateBandwidthMbps();
            }
        }


        public VideoBitrateType BitrateType
        {
            get { return this.bitrateType; }
            set
            {
                if(this.bitrateType != value)
                {
                    this.bitrateType = value;                    

                    // MaxKbps and BandwidthMbps are reloaded for the new type before listeners
                    // hear about the change: VBR takes the framerate's tested kbps and CBR takes
                    // the resolution's default.
                    this.SetDefaultKbps();
                    this.OnPropertyChanged("BitrateType");

                    // Only CBR makes the bitrate editable; under VBR, SetDefaultKbps and the
                    // Framerate setter overwrite MaxKbps from the table.
                    if (this.bitrateType == VideoBitrateType.CBR)
                        this.IsBitrateEditable = true;
                    else
                        this.IsBitrateEditable = false;

                }
            }
        }

        public bool IsActive
        {
            get { return this.isActive; }
            set
            {
                if (this.isActive != value)
                {
                    this.isActive = value;
                    this.OnPropertyChanged("IsActive");

                    // Deactivating locks both the bitrate type and the bitrate. Reactivating
                    // restores the rules the Codec and BitrateType setters apply, with MJPEG
                    // keeping the type locked and only CBR allowing edits.
                    if (!this.isActive)
                    {
                        this.IsBitrateTypeActive = false;
                        this.IsBitrateEditable = false;
                    }
                    else
                    {
                        if (this.BitrateType == VideoBitrateType.CBR)
                            this.IsBitrateEditable = true;
                        else
                            this.IsBitrateEditable = false;

                        if (this.Codec == VideoCodec.MJPEG)
                            this.IsBitrateTypeActive = false;
                        else
                            this.IsBitrateTypeActive = true;
                    }
                }
            }
        }
        

        public bool IsBitrateTypeActive
        {
            get { return this.isBitrateTypeActive; }
            set
            {
                if (value != this.isBitrateTypeActive)
                {
                    this.isBitrateTypeActive = value;
                    this.OnPropertyChanged("IsBitrateTypeActive");
                }
            }
        }

        /// <summary>
        /// Under VBR the figure comes from the table's compression column for the current
        /// selection. Under CBR it is MaxKbps divided by 1024, so 4096 kbps gives 4.0 Mbps. Under
        /// VBR with no table loaded, BandwidthMbps keeps its old value.
        /// </summary>
        void UpdateBandwidthMbps()
        {
            if (BitrateType == VideoBitrateType.VBR)
            {
                if (this.bandwidthInfo != null)
                {
                    try
                    {
                        // Comp is indexed by the integer value of the Compression enum.
                        this.BandwidthMbps = this.bandwidthInfo.ComplexList[this.complexity].CodecList[this.Codec].ResolutionList[this.Resolution].FrameRateList[this.Framerate].Comp[(int)this.Compression];
                    }
                    catch (Exception)
                    {
                        // Any exception in the lookup chain falls back to the CBR rule; for
                        // example, MaxKbps 2048 gives 2.0 Mbps.
                        System.Diagnostics.Trace.WriteLine("check BandwidthMbps error!!");
                        this.BandwidthMbps = this.MaxKbps / 1024.0;
                    }
                }
            }
            else
            {
                this.BandwidthMbps = this.MaxKbps / 1024.0;
            }
        }

        #region Ranges

        /// <summary>
        /// This flag and the choice lists below are marked XmlIgnore, so XmlSerializer skips them;
        /// the lists are rebuilt from the table when BandwidthType is set.
        /// </summary>
        [XmlIgnore]
        public bool IsBitrateEditable
        {
            get { return this.isBitrateEditable; }
            set
            {
                if (this.isBitrateEditable != value)
                {
                    this.isBitrateEditable = value;
                    this.OnPropertyChanged("IsBitrateEditable");
                }
            }
        }
        [XmlIgnore]
        public ObservableCollection<VideoCodecRange> CodecsRange { get { return this.codecsRange; } }
        [XmlIgnore]
        public ObservableCollection<VideoResolutionRange> ResolutionsRange { get { return this.resolutionsRange; } }
        [XmlIgnore]
        public ObservableCollection<FramerateRange> FrameratesRange { get { return this.frameratesRange; } }
        [XmlIgnore]
        public ObservableCollection<CompressionRange> CompressionsRange { get { return this.compressionsRange; } }
        [XmlIgnore]
        public ObservableCollection<BitrateTypeRange> BitrateTypesRange { get { return this.bitrateTypesRange; } }


        void BuildCodecRanges()
        {

            if (this.codecsRange == null)
                return;

            // Clearing comes before the table check, so with no table the list ends up empty
            // instead of showing codecs from an earlier table.
            this.codecsRange.Clear();

            if (this.bandwidthInfo == null)
                return;


            foreach (var item in this.bandwidthInfo.ComplexList[this.complexity].CodecList)
            {
                this.codecsRange.Add(new VideoCodecRange(item.Key));
            }

            // Selects the first codec found in the table for the current complexity; an empty
            // codec table makes index 0 throw.
            this.Codec = this.codecsRange[0].Codec;

            // This call is made explicitly because the Codec setter does nothing when the first
            // codec equals the current one, and the resolution list must still follow the new
            // table.
            this.BuildResolutionRanges();

            this.OnPropertyChanged("CodecsRange");
        }

        

        void BuildResolutionRanges()
        {

            if (this.resolutionsRange == null)
                return;

            this.resolutionsRange.Clear();

            if (this.bandwidthInfo == null)
                return;

            VideoCodecInfo codecInfo = this.bandwidthInfo.ComplexList[this.complexity].CodecList[this.Codec];

            foreach (var item in codecInfo.ResolutionList)
            {
                this.resolutionsRange.Add(new VideoResolutionRange(item.Key));
            }

            this.Resolution = this.resolutionsRange[0].Resolution;
            this.BuildFramerateRanges();

            this.OnPropertyChanged("ResolutionsRange");
        }

        void BuildFramerateRanges()
        {
            if (this.frameratesRange == null)
                return;

            this.frameratesRange.Clear();

            if (this.bandwidthInfo == null)
                return;

            VideoResolutionInfo resolutionInfo = this.bandwidthInfo.ComplexList[this.complexity].CodecList[this.Codec].ResolutionList[this.Resolution];

            foreach (var item in resolutionInfo.FrameRateList)
            {
                this.frameratesRange.Add(new FramerateRange(item.Key));
            }

            // Setting Framerate to the first entry already updates MaxKbps under VBR. The
            // SetDefaultKbps call below also covers CBR, where the resolution's default kbps
            // applies.
            this.Framerate = this.frameratesRange[0].Framerate;

            this.SetDefaultKbps();
            this.OnPropertyChanged("FrameratesRange"); 
        }

        void SetDefaultKbps()
        {
            if (this.bandwidthInfo == null)
                return;

            VideoCodecInfo codecInfo = this.bandwidthInfo.ComplexList[this.complexity].CodecList[this.Codec];

            if (this.BitrateType == VideoBitrateType.VBR)
                this.MaxKbps = codecInfo.ResolutionList[this.Resolution].FrameRateList[this.Framerate].TestedVBRKbps;
            else
                this.MaxKbps = codecInfo.ResolutionList[this.Resolution].DefaultCBRKbps;
            
            // Called even when MaxKbps did not change, because the MaxKbps setter then skips the
            // recompute while the selection behind the VBR figure may have changed.
            this.UpdateBandwidthMbps();
        }
        #endregion Ranges
    }
}
