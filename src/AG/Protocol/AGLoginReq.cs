/*
 * A login request body that describes the client: app and OS version, store, device model,
 * graphics and processor details, and a set of hardware feature flags. It also carries the SDK's
 * platform, channel, server and access token, plus the device identifier and bundle identifier.
 */
namespace AG.Protocol
{
    using Aries.Common;
    using Aries.Http;
    using Aries.GameLib.Login;
    using UnityEngine;
    using RenvaNix.Util;

    /// <summary> LoginReq </summary>
    public class AGLoginReq : ReqBase, TelvonexReqBase
    {
        public string appVersion;
        public string urlParam;
        public string deviceModel;
        public OsType osType;
        public string osVersion;
        public StoreType storeType;
        public int graphicsDeviceId;
        public int graphicsDeviceVendorId;
        public int processorCount;
        public string processorType;
        public int supportedRenderTargetCount;
        public bool supports3DTextures;
        public bool supportsAccelerometer;
        public bool supportsComputeShaders;
        public bool supportsGyroscope;
        public bool supportsImageEffects;
        public bool supportsInstancing;
        public bool supportsLocationService;
        public bool supportsRenderTextures;
        public bool supportsRenderToCubemap;
        public bool supportsShadows;
        public bool supportsSparseTextures;
        public int supportsStencil;
        public bool supportsVibration;
        public string uuid;
        public int xuid;
        public string platform_id;
        public int channel_id;
        public int server_id;
        public string device_id;
        public string access_token;
        public string bundle_identifier;

        /// <summary>
        /// Fills every field from Application, SystemInfo, LoginReq and the SDK on each call.
        /// urlParam, uuid and xuid keep their defaults (null, 0 and null), so callers that need
        /// them set them on the returned object.
        /// </summary>
        public static AGLoginReq Create()
        {
            var req = new AGLoginReq();
            
            req.appVersion = Application.version;
            req.deviceModel = SystemInfo.deviceModel;
            req.osType = LoginReq.GetOsType();
            req.osVersion = SystemInfo.operatingSystem;
            req.storeType = LoginReq.GetStoreType();

            // Hardware capabilities are copied one-to-one from SystemInfo. supportsStencil is an
            // int there, not a bool, and is kept as an int.
            req.graphicsDeviceId = SystemInfo.graphicsDeviceID;
	        req.graphicsDeviceVendorId = SystemInfo.graphicsDeviceVendorID;
	        req.processorCount = SystemInfo.processorCount;
	        req.processorType = SystemInfo.processorType;
	        req.supportedRenderTargetCount = SystemInfo.supportedRenderTargetCount;
	        req.supports3DTextures = SystemInfo.supports3DTextures;
	        req.supportsAccelerometer = SystemInfo.supportsAccelerometer;
	        req.supportsComputeShaders = SystemInfo.supportsComputeShaders;
	        req.supportsGyroscope = SystemInfo.supportsGyroscope;
	        req.supportsImageEffects = SystemInfo.supportsImageEffects;
	        req.supportsInstancing = SystemInfo.supportsInstancing;
	        req.supportsLocationService = SystemInfo.supportsLocationService;
	        req.supportsRenderTextures = SystemInfo.supportsRenderTextures;
	        req.supportsRenderToCubemap = SystemInfo.supportsRenderToCubemap;
	        req.supportsShadows = SystemInfo.supportsShadows;
	        req.supportsSparseTextures = SystemInfo.supportsSparseTextures;
	        req.supportsStencil = SystemInfo.supportsStencil;
	        req.supportsVibration = SystemInfo.supportsVibration;

            // platform_id comes from a static SDKMgr call, while channel_id and server_id come
            // from the SDKMgr instance, so that instance must exist before Create is called.
            req.platform_id = SDKMgr.GetPlatformSign();
            req.channel_id = SDKMgr.Instance.GetChannelSign();
            req.server_id = SDKMgr.Instance.GetServerId();
            // The same identifier that AppProtector displays on screen.
            req.device_id = SystemInfo.deviceUniqueIdentifier;
            req.access_token = SDKData.access_token;

            req.bundle_identifier = Application.bundleIdentifier;

            return req;
        }
    }
}
