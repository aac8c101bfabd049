/*
 * Reads a device catalogue from an XML application resource and builds one DevicePropertyBase per
 * device element, kept for later reading through DevicePropertyBaseList. While walking the
 * catalogue it also feeds the per-type repositories reached through DataManager.Instance.GetDB.
 * Camera, encoder and hardware NVR entries are looked up there and given bandwidth-type or NIC
 * details, while switch and external-device entries are created here and registered. Those lookups
 * need DataManager's repositories to be ready before this constructor runs. Any parse error or
 * missing required element or attribute throws out of the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Model;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool.DataAccess
{
    using System.Collections.Concurrent;
    using System.IO;
    using System.Windows;
    using System.Windows.Resources;
    using System.Xml;

    public class DevicePropertyBaseRepository
    {
        /// <summary>
        /// Filled once by the constructor and not changed afterwards in this class; the property
        /// returns this same list.
        /// </summary>
        List<DevicePropertyBase> _devicePropertyBaseList = null;

        // Load Device Property Base from Xml file
        public DevicePropertyBaseRepository(string deviceInfoDataFile)
        {
            _devicePropertyBaseList = LoadDevicePropertyBase(deviceInfoDataFile);
        }

        private static List<DevicePropertyBase> LoadDevicePropertyBase(string deviceInfoDataFile)
        {
            // Parse device infomation from XML file
            Stream fileStream = GetResourceStream(deviceInfoDataFile);
            // Setting XmlResolver to null stops the reader from resolving external DTDs or
            // entities referenced by the resource.
            XmlReader reader = new XmlTextReader(fileStream) { XmlResolver = null };
            XDocument document = XDocument.Load(reader);
            reader.Close();
            // Expects a root devices element; if it is absent, Element returns null and the
            // Elements call throws.
            IEnumerable<XElement> devices = document.Element("devices").Elements("device");
            List<DevicePropertyBase> devicePropertyBaseList = new List<DevicePropertyBase>();
            foreach (var device in devices)
            {
                // A string cast of a missing attribute gives null, whereas the int and bool casts
                // below throw when their attribute is missing.
                string vendor = (string)device.Attribute("vendor");
                string modelName = (string)device.Attribute("modelName");
                string type = (string)device.Attribute("type");
                DeviceType deviceType = DevicePropertyBase.DeviceTypeConverter(type);
                // baseInfo is built from the XML values before the switch, so changes made inside
                // a branch, such as the CALDAVIO rename, do not reach it.
                DevicePropertyBase baseInfo = DevicePropertyBase.CreateNewDevicePropertyBase(vendor, modelName, type);
                switch (deviceType)
                {
                    case DeviceType.CAMERA: //camera device
                        // Throws if the device has no cameraInfo child; the cast expects the
                        // camera repository to return a CameraInfo for this model, so the model
                        // must already be known there.
                        string bandwidthType = (string)device.Element("cameraInfo").Attribute("bandwidthType");
                        CameraInfo cameraInfo = (CameraInfo)DataManager.Instance.GetDB(deviceType).GetInfo(modelName);
                        cameraInfo.BandwidthType = bandwidthType;
                        break;
                    case DeviceType.ENCODER:    //encoder device
                        // Encoders read their bandwidth type from a cameraInfo child as well, not
                        // from an element of their own.
                        string encoderBwT = (string)device.Element("cameraInfo").Attribute("bandwidthType");

                        EncoderInfo _encoderInfo = (EncoderInfo)DataManager.Instance.GetDB(deviceType).GetInfo(modelName);
                        _encoderInfo.BandwidthType = encoderBwT;
                        break;
                    case DeviceType.SWITCH:     //switch device
                        // Switch details come only from this XML: every attribute read below is
                        // required, and the new SwitchInfo is registered under the model name in
                        // the switch repository.
                        XElement swtElement = device.Element("switchInfo");
                        int swtPortNum = (int)swtElement.Attribute("portNum");
                        int swtPortBandwidth = (int)swtElement.Attribute("portBandwidth");
                        bool swtPortNumEditable = (bool)(swtElement.Attribute("portNumEditable"));
                        int swtUplinkPortNum = (int)swtElement.Attribute("uplinkPortNum");
                        int swtUplinkPortBandwidth = (int)swtElement.Attribute("uplinkPortBandwidth");
                        bool swtUplinkPortNumEditable = (bool)swtElement.Attribute("uplinkPortNumEditable");
                        int swtPoePower = (int)swtElement.Attribute("poePower");
                        int swtPoePlusPortNum = (int)swtElement.Attribute("poePlusPort");
                        int swtPoePortNum = (int)swtElement.Attribute("poePort");
                        SwitchInfo _switchInfo = new SwitchInfo(modelName)
                        {
                            PortNum = swtPortNum,
                            PortBandwidth = swtPortBandwidth,
                            PortNumEditable = swtPortNumEditable,
                            UplinkPortNum = swtUplinkPortNum,
                            UplinkPortBandwidth = swtUplinkPortBandwidth,
                            UplinkPortNumEditable = swtUplinkPortNumEditable,
                            PoePortNum = swtPoePortNum,
                            PoePlusPortNum = swtPoePlusPortNum,
                            PoePower = swtPoePower
                        };
                        ((SwitchInfoRepository)DataManager.Instance.GetDB(deviceType)).AddSwitchInfo(modelName, _switchInfo);
                        break;
                    case DeviceType.HW_NVR:     //NVR device
                        XElement nvrElement = device.Element("nvrInfo");
                        // nicNum sets both MaxNicNum and how many attributes, nic1 to nicN, are
                        // read.
                        int nicNum = (int)nvrElement.Attribute("nicNum");

                        NvrInfo _nvrInfo = (NvrInfo)DataManager.Instance.GetDB(deviceType).GetInfo(modelName);
                        _nvrInfo.MaxNicNum = nicNum;
                        // Each pass appends a None entry and then sets flags on Nics[i], which is
                        // that new entry only while Nics starts empty for this model.
                        for (int i = 0; i < nicNum; i++)
                        {
                            _nvrInfo.Nics.Add(NvrNicType.None);
                            // Attribute names are 1-based, so i = 0 reads nic1; a missing nicK
                            // attribute gives null and the Contains calls throw.
                            string nicName = (string)nvrElement.Attribute("nic" + (i + 1).ToString());
                            // Flags are found by case-sensitive substring, so one name can set
                            // several, e.g. "rx_tx" gives Rx | Tx.
                            if (nicName.Contains("rx"))
                            {
                                _nvrInfo.Nics[i] |= NvrNicType.Rx;
                            }
                            if (nicName.Contains("tx"))
                            {
                                _nvrInfo.Nics[i] |= NvrNicType.Tx;
                            }
                            if (nicName.Contains("iSCSI"))
                            {
                                _nvrInfo.Nics[i] |= NvrNicType.iSCSI;
                            }
                        }
                        break;
                    case DeviceType.SW_NVR:
                        SwNvrInfo _swNvrInfo = (SwNvrInfo)DataManager.Instance.GetDB(deviceType).GetInfo(modelName);
                        break;
                    case DeviceType.CMS:        //CMS
                        CmsInfo _cmsInfo = (CmsInfo)DataManager.Instance.GetDB(deviceType).GetInfo(modelName);
                        break;
                    case DeviceType.CALDAVIO:
                        // special device type,caldavio server must be named CALDAVIO not CALDAVIO xxx
                        modelName = "CALDAVIO";
                        // The lookup uses the fixed name CALDAVIO, while baseInfo keeps the model
                        // name from the XML.
                        CaldavioInfo _caldavioInfo = (CaldavioInfo)DataManager.Instance.GetDB(deviceType).GetInfo(modelName);
                        break;
                    case DeviceType.EXTERNALDEVICE:
                        // External devices carry only model name and vendor, and like switches are
                        // created and registered here.
                        ExternalDeviceInfo _externalInfo = new ExternalDeviceInfo(modelName,vendor);
                        ((ExternalDeviceInfoRepository)DataManager.Instance.GetDB(deviceType)).AddExternalDeviceInfo(modelName, _externalInfo);
                        break;
                    case DeviceType.ANALOGCAMERA:
                        AnalogCameraInfo _analogCameraInfo = (AnalogCameraInfo)DataManager.Instance.GetDB(deviceType).GetInfo(modelName);
                        break;
                    case DeviceType.DVR:
                        DvrInfo _dvrInfo = (DvrInfo)DataManager.Instance.GetDB(deviceType).GetInfo(modelName);
                        break;
                    default:
                        break;
                }

                // Every device element is added, whatever its type and whether or not its branch
                // did anything.
                devicePropertyBaseList.Add(baseInfo);
            }

            return devicePropertyBaseList;
        }

        /// <summary>
        /// Resolves the path as a relative or absolute URI through WPF's
        /// Application.GetResourceStream; a null result or a null stream becomes an
        /// ApplicationException naming the file.
        /// </summary>
        private static Stream GetResourceStream(string resourceFile)
        {
            //Retrieve resource stream
            Uri resourceUri = new Uri(resourceFile, UriKind.RelativeOrAbsolute);
            StreamResourceInfo resourceInfo = Application.GetResourceStream(resourceUri);
            if (resourceInfo == null || resourceInfo.Stream == null)
            {
                throw new ApplicationException("Missing resource file: " + resourceFile);
            }
            return resourceInfo.Stream;
        }

        /// <summary>
        /// Returns the list itself, so callers that modify it change the repository's contents.
        /// </summary>
        public List<DevicePropertyBase> DevicePropertyBaseList
        {
            get
            {
                return _devicePropertyBaseList;
            }
        }
    }
}
