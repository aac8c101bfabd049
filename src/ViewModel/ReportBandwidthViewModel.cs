/*
 * Computes the bandwidth of each device in the selected diagram document and exposes it for a
 * chart. SimulateCommand runs GetData, which clears the first port of every camera, encoder, CMS,
 * NVR and CALDAVIO node and then adds traffic in three passes: NVR channel streams, CMS pulls, and
 * CALDAVIO pulls through media gateways. It then reads each node's first port into report rows,
 * numbers duplicate names, and flattens the rows into Inbound and Outbound chart series. MaxMbps
 * and Step set the value axis range and interval, which are raised while the rows are built. Zoom
 * and PanOffset are chart view state, set once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows;
using NetworkDesignTool.Model;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Diagrams;
using Telerik.Windows.Controls.Diagrams.Extensions;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using Telerik.Windows.Data;

namespace NetworkDesignTool.ViewModel
{
    public class ReportBandwidthViewModel : ViewModelBase
    {
        /// <summary>
        /// Upper end of the bandwidth axis, reset to 10 on each run and only raised while rows are
        /// built.
        /// </summary>
        private double maxMbps;
        /// <summary>
        /// Axis interval that goes with MaxMbps.
        /// </summary>
        private double step;
        private Point panOffset;
        private Size zoom;

        private MainViewModel mainViewModel;

        /// <summary>
        /// Chart series: two rows per device, one Inbound and one Outbound.
        /// </summary>
        private IEnumerable<BandwidthStatistics> data;
        /// <summary>
        /// One report row per device, with inbound and outbound totals.
        /// </summary>
        private IEnumerable<BandwidthStatisticsReport> allData;

        public DelegateCommand SimulateCommand { get; set; }

        private string axisTitle = "Bandwidth (Mbits/sec)";

        /// <summary>
        /// The command reads mainViewModel.SelectedDocument when it runs, so a document must be
        /// selected by then.
        /// </summary>
        public ReportBandwidthViewModel(MainViewModel mainViewModel)
        {
            this.mainViewModel = mainViewModel;

            this.SimulateCommand = new DelegateCommand(GetData);

            this.Zoom = new System.Windows.Size(1.0, 3.0);
            this.PanOffset = new Point(0.0, 0.0);
        }

        public string AxisTitle
        {
            get
            {
                return axisTitle;
            }
            set
            {
                if (axisTitle != value)
                {
                    axisTitle = value;
                    this.OnPropertyChanged("AxisTitle");
                }
            }
        }

        public double MaxMbps
        {
            get
            {
                return this.maxMbps;
            }
            set
            {
                // Notifies only on a real change; the other properties here follow the same rule.
                if (this.maxMbps != value)
                {
                    this.maxMbps = value;
                    this.OnPropertyChanged("MaxMbps");
                }
            }
        }

        public double Step
        {
            get
            {
                return this.step;
            }
            set
            {
                if (this.step != value)
                {
                    this.step = value;
                    this.OnPropertyChanged("Step");
                }
            }
        }

        public Point PanOffset
        {
            get
            {
                return this.panOffset;
            }
            set
            {
                if (this.panOffset != value)
                {
                    this.panOffset = value;
                    this.OnPropertyChanged("PanOffset");
                }
            }
        }

        public Size Zoom
        {
            get
            {
                return this.zoom;
            }
            set
            {
                if (this.zoom != value)
                {
                    this.zoom = value;
                    this.OnPropertyChanged("Zoom");
                }
            }
        }

        /// <summary>
        /// The command argument is ignored; every run recomputes everything from the current
        /// diagram.
        /// </summary>
        private void GetData(object args)
        {

            // Starting axis values; BuildReportDataOfNetworkDevices raises them when a device
            // total exceeds 10.
            this.MaxMbps = 10;
            this.Step = 1;

            var graphSource = this.mainViewModel.SelectedDocument.Source;
            var reportList = new List<BandwidthStatisticsReport>();

            // These are deferred queries, so each foreach below re-filters InternalItems, and any
            // node kind absent from the diagram gives an empty pass.
            var cameraList = graphSource.InternalItems.Where(n => n is CameraNodeViewModel);
            var encoderList = graphSource.InternalItems.Where(n => n is EncoderNodeViewModel);
            var cmsList = graphSource.InternalItems.Where(n => n is CmsNodeViewModel);
            var nvrList = graphSource.InternalItems.Where(n => n is NvrNodeViewModel);
            var caldavioList = graphSource.InternalItems.Where(n => n is CaldavioNodeViewModel);

            // Ports are reset first because the NVR, CMS and CALDAVIO passes below call Add... on the
            // same ports many times. The order clear, then NVR, CMS, CALDAVIO, then report must be
            // kept.
            foreach (var c in cameraList)
            {
                // Only port 0 is used throughout, so every node taking part needs at least one
                // port.
                c.Property.Ports[0].ClearBandwidth();
            }
            foreach (var e in encoderList)
            {
                e.Property.Ports[0].ClearBandwidth();
            }
            foreach (var c in cmsList)
            {
                c.Property.Ports[0].ClearBandwidth();
            }
            foreach (var v in nvrList)
            {
                v.Property.Ports[0].ClearBandwidth();
            }
            foreach (var s in caldavioList)
            {
                s.Property.Ports[0].ClearBandwidth();
            }

            // NVR Bandwidth
            foreach (var v in nvrList)
            {
                var vProp = v.Property as NvrProperty;

                double camBandwidth = 0;
                double cmsBandwidth = 0;
                double recordBandwidth = 0;

                VideoProfile liveProfile = null;
                VideoProfile recordProfile = null;
                VideoProfile networkProfile = null;

                // Channels with no connected camera add nothing.
                var channels = vProp.NvrVideoChannels.Where(n => n.ConnectedCamera != null);

                foreach (var channel in channels)
                {
                    // Reset for each channel so profiles from the previous channel do not carry
                    // over.
                    networkProfile = null;
                    recordProfile = null;
                    liveProfile = null;

                    // If two profiles share a stream type, the last one wins.
                    foreach (var profile in channel.StreamProfiles)
                    {
                        if (profile.StreamType == "Live")
                        {
                            liveProfile = profile.VideoProfile;
                        }
                        else if (profile.StreamType == "Recording")
                        {
                            recordProfile = profile.VideoProfile;
                        }
                        else if (profile.StreamType == "Network")
                        {
                            networkProfile = profile.VideoProfile;
                        }
                    }

                    // All three compare equal, so the camera sends one stream. Example: live,
                    // record and network all being one 2 Mbps profile adds 2, not 6. Three nulls
                    // add nothing.
                    if (liveProfile == recordProfile && liveProfile == networkProfile)
                    {
                        if (liveProfile != null)
                        {
                            camBandwidth += liveProfile.BandwidthMbps;

                            channel.ConnectedCamera.Property.Ports[0].AddBandwidthOutbound(liveProfile.BandwidthMbps);
                        }
                    }
                    else if (liveProfile == recordProfile)
                    {
                        if (liveProfile != null)
                        {
                            camBandwidth += liveProfile.BandwidthMbps;

                            channel.ConnectedCamera.Property.Ports[0].AddBandwidthOutbound(liveProfile.BandwidthMbps);
                        }
                        if (networkProfile != null)
                        {
                            camBandwidth += networkProfile.BandwidthMbps;
                            channel.ConnectedCamera.Property.Ports[0].AddBandwidthOutbound(networkProfile.BandwidthMbps);
                        }
                    }
                    else if (recordProfile == networkProfile || liveProfile == networkProfile)
                    {
                        if (recordProfile != null)
                        {
                            camBandwidth += recordProfile.BandwidthMbps;
                            channel.ConnectedCamera.Property.Ports[0].AddBandwidthOutbound(recordProfile.BandwidthMbps);
                        }
                        if (liveProfile != null)
                        {
                            camBandwidth += liveProfile.BandwidthMbps;
                            channel.ConnectedCamera.Property.Ports[0].AddBandwidthOutbound(liveProfile.BandwidthMbps);
                        }
                    }
                    else
                    {
                        if (recordProfile != null)
                        {
                            camBandwidth += recordProfile.BandwidthMbps;
                            channel.ConnectedCamera.Property.Ports[0].AddBandwidthOutbound(recordProfile.BandwidthMbps);
                        }
                        if (liveProfile != null)
                        {
                            camBandwidth += liveProfile.BandwidthMbps;
                            channel.ConnectedCamera.Property.Ports[0].AddBandwidthOutbound(liveProfile.BandwidthMbps);
                        }
                        if (networkProfile != null)
                        {
                            camBandwidth += networkProfile.BandwidthMbps;
                            channel.ConnectedCamera.Property.Ports[0].AddBandwidthOutbound(networkProfile.BandwidthMbps);
                        }
                    }
                }

                // The other two terms stay at zero in this loop, so NVR inbound is the camera sum.
                // A camera on two NVRs accumulates outbound from both.
                v.Property.Ports[0].AddBandwidthInbound(camBandwidth + cmsBandwidth + recordBandwidth);
            }

            // CMS 대역폭
            foreach (var c in cmsList)
            {
                var cProp = c.Property as CmsProperty;
                double additionBandwidthMbps = 0;

                // Entries with no connected device add nothing.
                var devices = cProp.CmsNetworkDevices.Where(n => n.ConnectedDevice != null);

                foreach (var device in devices)
                {
                    if (device.ConnectedDevice is CameraNodeViewModel || device.ConnectedDevice is EncoderNodeViewModel)
                    {
                        // Only active selected profiles are pulled, and each one is charged to the
                        // source device's outbound.
                        var cameraProfiles = device.SelectedItems.Where(n => n.IsActive);

                        foreach (var camera in cameraProfiles)
                        {
                            additionBandwidthMbps += camera.BandwidthMbps;
                            device.ConnectedDevice.Property.Ports[0].AddBandwidthOutbound(camera.BandwidthMbps);
                        }
                    }
                    else if (device.ConnectedDevice is NvrNodeViewModel)
                    {
                        // The NVR relays to the CMS only channels that have a camera UID and a CMS
                        // profile, and each such channel raises NVR outbound. Connected devices of
                        // other types add nothing.
                        var nvrChannels = device.SelectedChannels.Where(n => n.ConnectedCameraUID != null && n.CMSProfile != null);

                        foreach (var channel in nvrChannels)
                        {
                            additionBandwidthMbps += channel.CMSProfile.BandwidthMbps;
                            device.ConnectedDevice.Property.Ports[0].AddBandwidthOutbound(channel.CMSProfile.BandwidthMbps);
                        }
                    }
                }

                c.Property.Ports[0].AddBandwidthInbound(additionBandwidthMbps);
            }

            // CALDAVIO 대역폭
            var caldavioDictionary = new Dictionary<string, MgBandwidthRelation>();

            // The dictionary is shared by all SSMs. A gateway, device and channel or profile
            // triple enters the gateway and leaves the source only once, while every pull adds to
            // gateway outbound and CALDAVIO inbound. Example: two SSMs view one 4 Mbps stream through
            // one gateway. Gateway in is 4 and out is 8, source out is 4, and each CALDAVIO takes in 4.
            foreach (var s in caldavioList)
            {
                // Each CALDAVIO node starts its own inbound total, while the dictionary stays
                // shared across nodes.
                var sProp = s.Property as CaldavioProperty;
                double additionBandwidthMbps = 0;

                // An CALDAVIO without a console property gets no inbound bandwidth at all.
                if (sProp.ConsoleProperty != null)
                {
                    var mediaGateways = sProp.ConsoleProperty.ConnectedMediaGateways;

                    foreach (var m in mediaGateways)
                    {
                        foreach (var device in m.ConnectedDevices)
                        {
                            if (device.ConnectedDevice is NvrNodeViewModel)
                            {
                                // Only channels with a CMS profile are counted, as in the CMS pass.
                                var nvrChannels = device.SelectedChannels.Where(n => n.ConnectedCamera != null && n.CMSProfile != null);

                                foreach (var channel in nvrChannels)
                                {
                                    // The key ties the gateway, the NVR and the channel together,
                                    // so the same channel through a different gateway counts as a
                                    // new entry.
                                    var uid = MgBandwidthRelation.MakeDictionaryUIDForNvr(m.MediaGateway, device.ConnectedDevice, channel);

                                    MgBandwidthRelation bandwidthRelation;
                                    if (!caldavioDictionary.TryGetValue(uid, out bandwidthRelation))
                                    {
                                        bandwidthRelation = new MgBandwidthRelation(uid);
                                        caldavioDictionary.Add(uid, bandwidthRelation);
                                        m.MediaGateway.Ports[0].AddBandwidthInbound(channel.CMSProfile.BandwidthMbps);
                                        device.ConnectedDevice.Property.Ports[0].AddBandwidthOutbound(channel.CMSProfile.BandwidthMbps);
                                    }

                                    // Charged for every CALDAVIO that pulls the stream, unlike the
                                    // deduplicated inbound above.
                                    m.MediaGateway.Ports[0].AddBandwidthOutbound(channel.CMSProfile.BandwidthMbps);

                                    additionBandwidthMbps += channel.CMSProfile.BandwidthMbps;
                                }
                            }
                            else
                            {
                                var cameraProfiles = device.SelectedItems.Where(n => n.IsActive);

                                foreach (var camera in cameraProfiles)
                                {
                                    var uid = MgBandwidthRelation.MakeDictionaryUIDForCamera(m.MediaGateway, device.ConnectedDevice, camera);

                                    MgBandwidthRelation bandwidthRelation;
                                    if (!caldavioDictionary.TryGetValue(uid, out bandwidthRelation))
                                    {
                                        bandwidthRelation = new MgBandwidthRelation(uid);
                                        caldavioDictionary.Add(uid, bandwidthRelation);
                                        m.MediaGateway.Ports[0].AddBandwidthInbound(camera.BandwidthMbps);
                                        device.ConnectedDevice.Property.Ports[0].AddBandwidthOutbound(camera.BandwidthMbps);
                                    }

                                    m.MediaGateway.Ports[0].AddBandwidthOutbound(camera.BandwidthMbps);

                                    additionBandwidthMbps += camera.BandwidthMbps;
                                }
                            }
                        }
                    }

                    // Sits inside the console check, so a node without a console property keeps
                    // the zero it was cleared to.
                    s.Property.Ports[0].AddBandwidthInbound(additionBandwidthMbps);
                }
            }

            // The order camera, encoder, NVR, CMS, CALDAVIO fixes the row order, so the first
            // device with a repeated name keeps the plain name.
            BuildReportDataOfNetworkDevices(reportList, cameraList);
            BuildReportDataOfNetworkDevices(reportList, encoderList);
            BuildReportDataOfNetworkDevices(reportList, nvrList);
            BuildReportDataOfNetworkDevices(reportList, cmsList);
            BuildReportDataOfNetworkDevices(reportList, caldavioList);

            // ReportData 순회하면서 같은 이름을 가진 RECORD DATA에 번호 붙이기.
            DeviceNameNumbering(reportList);

            this.AllData = reportList;
            // Deferred projection: all Inbound rows come first, then all Outbound rows, rebuilt
            // each time the sequence is enumerated. Three devices give six rows.
            this.Data = (AllData.Select(c => new BandwidthStatistics { DeviceName = c.DeviceName, BandwidthType = "Inbound", BandwidthMbps = c.BandwidthInboundMbps })).Concat(
                        (AllData.Select(c => new BandwidthStatistics { DeviceName = c.DeviceName, BandwidthType = "Outbound", BandwidthMbps = c.BandwidthOutboundMbps })));
        }

        /// <summary>
        /// Compares each row with every later row and reads names after earlier renames. Example:
        /// A, A, A become A, A #2, A #3. A, A, and an existing A #2 become A, A #2, A #2 #2. An
        /// empty or single-row list is left unchanged.
        /// </summary>
        private void DeviceNameNumbering(List<BandwidthStatisticsReport> reportData)
        {
            int dataCount = reportData.Count;

            for (int i = 0; i < dataCount - 1; i++)
            {
                var count = 2;

                for (int j = i + 1; j < dataCount; j++)
                {
                    if (reportData[i].DeviceName == reportData[j].DeviceName)
                    {
                        reportData[j].DeviceName = reportData[i].DeviceName + " #" + count;
                        count++;
                    }
                }
            }
        }

        /// <summary>
        /// 보고서를 뽑기 위한 리스트를 만드는 함수.
        /// </summary>
        /// <param name="reportData">보고서가 될 리스트</param>
        /// <param name="devices">보고서에 포함될 네트워크 디바이스</param>
        private void BuildReportDataOfNetworkDevices(List<BandwidthStatisticsReport> reportData, IEnumerable<NodeViewModel> devices)
        {
            foreach (var d in devices)
            {
                var report = new BandwidthStatisticsReport();

                report.DeviceName = d.Property.Name;
                report.BandwidthInboundMbps = d.Property.Ports[0].GetBandwidthInbound();
                report.BandwidthOutboundMbps = d.Property.Ports[0].GetBandwidthOutbound();

                // Raises the axis only when this device's in plus out exceeds the current maximum,
                // so MaxMbps never drops during one run.
                if (report.BandwidthInboundMbps + report.BandwidthOutboundMbps > this.MaxMbps)
                {
                    // The new maximum is the next multiple of ten strictly above the total.
                    // Example: 23.4 + 10 = 33.4, and (33 + 10) truncated to tens gives 40, with
                    // Step 5. A total of 250.7 gives 260, with Step truncate(2.6) × 10 = 20.
                    var raisedTotal = (int)(report.BandwidthInboundMbps + report.BandwidthOutboundMbps) + 10;

                    this.MaxMbps = Math.Truncate((double)raisedTotal / 10) * 10;

                    if (this.MaxMbps >= 100)
                    {
                        // From 100 up, Step is a tenth of the maximum rounded down to tens: 100 to
                        // 199 give 10. Raised maxima are always at least 20, so one of these
                        // branches always applies.
                        this.Step = Math.Truncate(this.MaxMbps / 100) * 10;
                    }
                    else if (this.MaxMbps > 10 && this.MaxMbps < 50)
                    {
                        this.Step = 5;
                    }
                    else if (this.MaxMbps >= 50 && this.MaxMbps < 100)
                    {
                        this.Step = 10;
                    }
                }

                reportData.Add(report);
            }
        }

        public IEnumerable<BandwidthStatistics> Data
        {
            get
            {
                return this.data;
            }
            // Compares references; each run assigns a new sequence, so the chart is always
            // notified.
            set
            {
                if (this.data != value)
                {
                    this.data = value;

                    this.OnPropertyChanged("Data");
                }
            }
        }

        public IEnumerable<BandwidthStatisticsReport> AllData
        {
            get
            {
                return this.allData;
            }
            set
            {
                if (this.allData != value)
                {
                    this.allData = value;

                    this.OnPropertyChanged("AllData");
                }
            }
        }
    }
}
