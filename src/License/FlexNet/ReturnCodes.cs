/*
 * Lists the integer status codes that licensing calls report, giving each member an explicit
 * value, a DescriptionAttribute message and a second attribute that carries a native name string.
 * Zero is success. The positive members 1 to 13, 20 and 21 are each tagged
 * FlexNetFunction("lc_flexinit"). The negative members from -1 to -221 are each tagged
 * FlexNetErrorCodeName with an LM_ name, apart from one untagged alias. The underlying type is the
 * default int, so a raw integer result converts with a plain cast, and the member's attributes are
 * then read by reflection from its field. The values are not contiguous, so a cast can produce an
 * integer that has no member name.
 */
using System;
using System.ComponentModel;

namespace VALROTOR.FlexNet
{
    /// <summary>
    /// Because FlexNet_NoError is 0, default(ReturnCodes) and any unassigned field of this type
    /// read as success rather than as an error. Casting an integer that matches no member does not
    /// throw. For example, (ReturnCodes)15 is a legal value whose ToString() is "15" and for which
    /// Enum.IsDefined returns false. Code that reads attributes from a cast result must therefore
    /// handle the case where no matching field exists. Members are matched by value, not by the
    /// order in which they are declared.
    /// </summary>
    public enum ReturnCodes
    {
        /// <summary>
        /// 0
        /// </summary>
        [FlexNetErrorCodeName("LM_NOERROR")]
        [Description("There was no error.")]
        FlexNet_NoError = 0,
        /// <summary>
        /// 01
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Activation library component not found.")]
        FlexInit_ActLibNotFound = 1,
        /// <summary>
        /// 02
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Unable to load activation library component.")]
        FlexInit_ActLibNotLoaded = 2,
        /// <summary>
        /// 03
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("OS version too old: unable to load activation library component.")]
        FlexInit_ActLibOldVersion = 3,
        /// <summary>
        /// 04
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Initialization of activation library failed.")]
        FlexInit_ActLibInitFail = 4,
        /// <summary>
        /// 05
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Insufficient resources to load activation library component.")]
        FlexInit_ActLibLoadFail = 5,
        /// <summary>
        /// 06
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Activation library component has not been created using the preptool.")]
        FlexInit_ActLibNotPrepped = 6,
        /// <summary>
        /// 07
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Activation library component has been unloaded.")]
        FlexInit_ActLibUnloaded = 7,
        /// <summary>
        /// 08
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Path to activation library component not specified in correct format.")]
        FlexInit_ActLibBadPath = 8,
        /// <summary>
        /// 09
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Error creating URL for activation library component.")]
        FlexInit_ActLibUrlError = 9,
        /// <summary>
        /// 010
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Error creating path from URL for activation library component.")]
        FlexInit_ActLibPathError = 10,
        /// <summary>
        /// 011
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Framework specified by bundle ID not loaded.")]
        FlexInit_ActLibBadFramework = 11,
        /// <summary>
        /// 012
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Invalid bundle ID.")]
        FlexInit_ActLibBadId = 12,
        /// <summary>
        /// 013
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Computed path to activation library component is too long.")]
        FlexInit_ActLibPathTooLong = 13,
        /// <summary>
        /// 020
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("The FlexNet Licensing Service is not installed.")]
        FlexInit_LicensingServiceNotInstalled = 20,
        /// <summary>
        /// 021
        /// </summary>
        [FlexNetFunction("lc_flexinit")]
        [Description("Not enough rights to talk to service.")]
        FlexInit_LicensingServicePriviledge = 21,
        /// <summary>
        /// Every member from here on is negative. Each FlexNetErrorCodeName string differs from its
        /// C# member name, so Enum.Parse(typeof(ReturnCodes), "LM_NOCONFFILE") throws
        /// ArgumentException. Turning an LM_ name back into a member means scanning the fields for
        /// that attribute. The positive members above carry no FlexNetErrorCodeName, so such a scan
        /// never returns them. Example: -1 casts to FlexNet_NoConfFile, whose attribute string is
        /// LM_NOCONFFILE.
        /// </summary>
        [FlexNetErrorCodeName("LM_NOCONFFILE")]
        [Description("Can't find license file.")]
        FlexNet_NoConfFile = -1,
        /// <summary>
        /// -1, -2 and -30 all concern the license file itself but are separate values. -1 is used
        /// when no file is found, -2 when its content is invalid and -30 when it cannot be read. No
        /// range or flag groups them, so a test for any file problem has to name each of the three.
        /// </summary>
        [FlexNetErrorCodeName("LM_BADFILE")]
        [Description("Invalid license file.")]
        FlexNet_BadFile = -2,
        /// <summary>
        /// -3, -15, -52 and -96 each report that no server could be reached or that it did not
        /// answer, at different stages. -97 is separate: it names a vendor daemon that is down, not
        /// the server node. The values are plain integers with no flag bits, so a test for an
        /// unreachable server must compare against each one.
        /// </summary>
        [FlexNetErrorCodeName("LM_NOSERVER")]
        [Description("Cannot connect to a license server.")]
        FlexNet_NoServer = -3,
        /// <summary>
        /// -4 concerns the user count. -209, near the end, is the similar limit on servers. -87 and
        /// -194 both concern a MAX set in the options file. Despite their similar names, these four
        /// are unrelated values, and none implies another.
        /// </summary>
        [FlexNetErrorCodeName("LM_MAXUSERS")]
        [Description("Maximum number of users reached.")]
        FlexNet_MaxUsers = -4,
        [FlexNetErrorCodeName("LM_NOFEATURE")]
        [Description("No such feature exists.")]
        FlexNet_NoFeature = -5,
        [FlexNetErrorCodeName("LM_NOSERVICE")]
        [Description("No TCP/IP service FLEXlm.")]
        FlexNet_NoService = -6,
        [FlexNetErrorCodeName("LM_NOSOCKET")]
        [Description("No socket to talk to server on.")]
        FlexNet_NoSocket = -7,
        /// <summary>
        /// -8 is the general bad-code result. The versioned signature failures -145 to -154 are
        /// separate members, so a check for -8 alone does not catch them.
        /// </summary>
        [FlexNetErrorCodeName("LM_BADCODE")]
        [Description("Bad encryption code.")]
        FlexNet_BadCode = -8,
        /// <summary>
        /// -9 and -95 have near-identical native names, LM_NOTTHISHOST and LM_NOT_THIS_HOST, but
        /// different meanings: -9 is a hostid mismatch and -95 is a failed connect to THIS_HOST. In
        /// code, only the member names FlexNet_NotThisHost and FlexNet_NoteThisHost tell them
        /// apart, so check the value when choosing one.
        /// </summary>
        [FlexNetErrorCodeName("LM_NOTTHISHOST")]
        [Description("Hostid doesn't match license.")]
        FlexNet_NotThisHost = -9,
        /// <summary>
        /// -10, -50 and -118 each report that something has expired: the software, the key data and
        /// a borrow period. -31 is the opposite case, a start date not yet reached, and -88 is a
        /// system clock that has been set back. Each of these needs its own comparison.
        /// </summary>
        [FlexNetErrorCodeName("LM_LONGGONE")]
        [Description("Software Expired.")]
        FlexNet_LongGone = -10,
        [FlexNetErrorCodeName("LM_BADDATE")]
        [Description("Bad date in license file.")]
        FlexNet_BadDate = -11,
        [FlexNetErrorCodeName("LM_BADCOMM")]
        [Description("Bad return from server.")]
        FlexNet_BadComm = -12,
        [FlexNetErrorCodeName("LM_NO_SERVER_IN_FILE")]
        [Description("No servers specified in license file.")]
        FlexNet_NoServerInFile = -13,
        [FlexNetErrorCodeName("LM_BADHOST")]
        [Description("Bad SERVER hostname in license file.")]
        FlexNet_BadHost = -14,
        [FlexNetErrorCodeName("LM_CANTCONNECT")]
        [Description("Cannot connect to server.")]
        FlexNet_CantConnect = -15,
        [FlexNetErrorCodeName("LM_CANTREAD")]
        [Description("Cannot connect to server.")]
        FlexNet_CantRead = -16,
        [FlexNetErrorCodeName("LM_CANTWRITE")]
        [Description("Cannot write to server.")]
        FlexNet_CantWrite = -17,
        [FlexNetErrorCodeName("LM_NOSERVSUPP")]
        [Description("Server does not support this feature.")]
        FlexNet_NoServSupport = -18,
        [FlexNetErrorCodeName("LM_SELECTERR")]
        [Description(" Error in select system call.")]
        FlexNet_SelectError = -19,
        /// <summary>
        /// -20 and -23 both report a busy server. -24 and -35 both concern a feature queue: -24
        /// says other users are already queued, and -35 says this client is in the queue. They are
        /// four distinct values, and nothing in the enum marks any of them as temporary.
        /// </summary>
        [FlexNetErrorCodeName("LM_SERVBUSY")]
        [Description("Application server \"busy\" (connecting).")]
        FlexNet_ServerBusy = -20,
        [FlexNetErrorCodeName("LM_OLDVER")]
        [Description("Config file doesn't support this version.")]
        FlexNet_OldVersion = -21,
        [FlexNetErrorCodeName("LM_CHECKINBAD")]
        [Description("Feature checkin failed at daemon end.")]
        FlexNet_CheckInBad = -22,
        [FlexNetErrorCodeName("LM_BUSYNEWSERV")]
        [Description("Server busy/new server connecting.")]
        FlexNet_BusyNewServer = -23,
        [FlexNetErrorCodeName("LM_USERSQUEUED")]
        [Description("Users already in queue for this feature.")]
        FlexNet_UsersQueued = -24,
        [FlexNetErrorCodeName("LM_SERVLONGGONE")]
        [Description("Version not supported at server end.")]
        FlexNet_ServerLongGone = -25,
        [FlexNetErrorCodeName("LM_TOOMANY")]
        [Description("Request for more licenses than supported.")]
        FlexNet_TooMany = -26,
        [FlexNetErrorCodeName("LM_CANTREADKMEM")]
        [Description("Cannot read /dev/kmem.")]
        FlexNet_CantReadKmem = -27,
        [FlexNetErrorCodeName("LM_CANTREADVMUNIX")]
        [Description("Cannot read /vmunix.")]
        FlexNet_CantReadVmunix = -28,
        [FlexNetErrorCodeName("LM_CANTFINDETHER")]
        [Description("Cannot find ethernet device.")]
        FlexNet_CantFindEthernet = -29,
        [FlexNetErrorCodeName("LM_NOREADLIC")]
        [Description("Cannot read license file.")]
        FlexNet_NoReadLic = -30,
        [FlexNetErrorCodeName("LM_TOOEARLY")]
        [Description("Start date for feature not reached.")]
        FlexNet_TooEarly = -31,
        [FlexNetErrorCodeName("LM_NOSUCHATTR")]
        [Description("No such attr for FlexNet_set_attr/ls_get_attr.")]
        FlexNet_NoSuchAttr = -32,
        [FlexNetErrorCodeName("LM_BADHANDSHAKE")]
        [Description("Bad encryption handshake with server.")]
        FlexNet_BadHandshake = -33,
        [FlexNetErrorCodeName("LM_CLOCKBAD")]
        [Description("Clock difference too large between client/server.")]
        FlexNet_ClockBad = -34,
        [FlexNetErrorCodeName("LM_FEATQUEUE")]
        [Description("We are in the queue for this feature.")]
        FlexNet_FeatureQueue = -35,
        [FlexNetErrorCodeName("LM_FEATCORRUPT")]
        [Description("Feature database corrupted in daemon.")]
        FlexNet_FeatureCorrupt = -36,
        [FlexNetErrorCodeName("LM_BADFEATPARAM")]
        [Description("Duplicate selection mismatch for this feature.")]
        FlexNet_BadFeatureParam = -37,
        /// <summary>
        /// -38 and -39 concern a feature's EXCLUDE and INCLUDE lists. -167 and -168, further down,
        /// form the same pair for entitlements, named FlexNet_EntitlementExclude and
        /// FlexNet_EntitlementNotInclude. A test covering both kinds of list must include all four
        /// values.
        /// </summary>
        [FlexNetErrorCodeName("LM_FEATEXCLUDE")]
        [Description("User/host on EXCLUDE list for feature.")]
        FlexNet_FeatureExclude = -38,
        [FlexNetErrorCodeName("LM_FEATNOTINCLUDE")]
        [Description("User/host not in INCLUDE list for feature.")]
        FlexNet_FeatureNotInclude = -39,
        [FlexNetErrorCodeName("LM_CANTMALLOC")]
        [Description("Cannot allocate dynamic memory.")]
        FlexNet_CantMalloc = -40,
        [FlexNetErrorCodeName("LM_NEVERCHECKOUT")]
        [Description("Feature never checked out.")]
        FlexNet_NeverCheckout = -41,
        /// <summary>
        /// -42 is the general invalid-parameter result. -129, -130 and -131 are narrower cases for
        /// a null pointer, a bad handle and an empty string, and -134 covers a null job handle.
        /// They are separate values, so a check for -42 does not cover them.
        /// </summary>
        [FlexNetErrorCodeName("LM_BADPARAM")]
        [Description("Invalid parameter.")]
        FlexNet_BadParam = -42,
        [FlexNetErrorCodeName("LM_NOKEYDATA")]
        [Description("No FLEXlm key data.")]
        FlexNet_NoKeyData = -43,
        [FlexNetErrorCodeName("LM_BADKEYDATA")]
        [Description("Invalid FLEXlm key data.")]
        FlexNet_BadKeyData = -44,
        [FlexNetErrorCodeName("LM_FUNCNOTAVAIL")]
        [Description("FLEXlm function not available.")]
        FlexNet_FuncNotAvailable = -45,
        [FlexNetErrorCodeName("LM_DEMOKIT")]
        [Description("FLEXlm software is demonstration version.")]
        FlexNet_DemoKit = -46,
        [FlexNetErrorCodeName("LM_NOCLOCKCHECK")]
        [Description("Clock check not available in daemon.")]
        FlexNet_NoClockCheck = -47,
        [FlexNetErrorCodeName("LM_BADPLATFORM")]
        [Description("FLEXlm platform not enabled.")]
        FlexNet_BadPlatform = -48,
        [FlexNetErrorCodeName("LM_DATE_TOOBIG")]
        [Description("Date invalid for binary format.")]
        FlexNet_DateTooBig = -49,
        [FlexNetErrorCodeName("LM_EXPIREDKEYS")]
        [Description("FLEXlm key data has expired.")]
        FlexNet_ExpiredKeys = -50,
        /// <summary>
        /// -51 reports use before initialization. It is a negative code and is distinct from the
        /// positive FlexInit_ members, which carry the "lc_flexinit" function tag rather than an
        /// LM_ name.
        /// </summary>
        [FlexNetErrorCodeName("LM_NOFLEXLMINIT")]
        [Description("FLEXlm not initialized.")]
        FlexNet_NoFlexlmInit = -51,
        [FlexNetErrorCodeName("LM_NOSERVRESP")]
        [Description("Server did not respond to message.")]
        FlexNet_NoServerResp = -52,
        /// <summary>
        /// -53 and -73 both report a checkout that a filter turned away: -53 comes from a
        /// vendor-defined filter and -73 from a local checkout filter. -173, much later, reports a
        /// bad filter context rather than a rejection.
        /// </summary>
        [FlexNetErrorCodeName("LM_CHECKOUTFILTERED")]
        [Description("Request rejected by vendor-defined filter.")]
        FlexNet_CheckoutFiltered = -53,
        [FlexNetErrorCodeName("LM_NOFEATSET")]
        [Description("No FEATURESET line present in license file.")]
        FlexNet_NoFeatureset = -54,
        [FlexNetErrorCodeName("LM_BADFEATSET")]
        [Description("Incorrect FEATURESET line in license file.")]
        FlexNet_BadFeatureset = -55,
        [FlexNetErrorCodeName("LM_CANTCOMPUTEFEATSET")]
        [Description("Cannot compute FEATURESET line.")]
        FlexNet_CantComputeFeatureset = -56,
        [FlexNetErrorCodeName("LM_SOCKETFAIL")]
        [Description("socket() call failed.")]
        FlexNet_SocketFail = -57,
        [FlexNetErrorCodeName("LM_SETSOCKFAIL")]
        [Description("setsockopt() failed.")]
        FlexNet_SetSockedFail = -58,
        [FlexNetErrorCodeName("LM_BADCHECKSUM")]
        [Description("message checksum failure.")]
        FlexNet_BadChecksum = -59,
        [FlexNetErrorCodeName("LM_SERVBADCHECKSUM")]
        [Description("server message checksum failure.")]
        FlexNet_ServerBadChecksum = -60,
        [FlexNetErrorCodeName("LM_SERVNOREADLIC")]
        [Description("Cannot read license file from server.")]
        FlexNet_ServerNoReadLic = -61,
        [FlexNetErrorCodeName("LM_NONETWORK")]
        [Description("Network software (tcp/ip) not available.")]
        FlexNet_NoNetwork = -62,
        [FlexNetErrorCodeName("LM_NOTLICADMIN")]
        [Description("Not a license administrator.")]
        FlexNet_NotLicadmin = -63,
        [FlexNetErrorCodeName("LM_REMOVETOOSOON")]
        [Description("lmremove request too soon.")]
        FlexNet_RemoveTooSoon = -64,
        [FlexNetErrorCodeName("LM_BADVENDORDATA")]
        [Description("Bad VENDORCODE struct passed to FlexNet_init().")]
        FlexNet_BadVendorData = -65,
        [FlexNetErrorCodeName("LM_LIBRARYMISMATCH")]
        [Description("FLEXlm include file/library mismatch.")]
        FlexNet_LibraryMismatch = -66,
        /// <summary>
        /// Borrow-related results are spread over non-adjacent values: -67, -68, -70, -102, -104,
        /// -105, -107 to -109, -117, -118, -120, -122 to -124 and -128. No single range test
        /// captures them, so grouping them needs an explicit list of these members.
        /// </summary>
        [FlexNetErrorCodeName("LM_NONETOBORROW")]
        [Description("No licenses to borrow.")]
        FlexNet_NoneToBorrow = -67,
        [FlexNetErrorCodeName("LM_NOBORROWSUPP")]
        [Description("License BORROW support not enabled.")]
        FlexNet_NoBorrowSupport = -68,
        [FlexNetErrorCodeName("LM_NOTONSERVER")]
        [Description("FLOAT_OK can't run standalone on SERVER.")]
        FlexNet_NotOnServer = -69,
        [FlexNetErrorCodeName("LM_BORROWLOCKED")]
        [Description("Meter already being updated for another counter.")]
        FlexNet_BorrowLocked = -70,
        [FlexNetErrorCodeName("LM_BAD_TZ")]
        [Description("Invalid TZ environment variable.")]
        FlexNet_BadTZ = -71,
        [FlexNetErrorCodeName("LM_OLDVENDORDATA")]
        [Description("Old-style vendor keys(3 - word).")]
        FlexNet_OldVendorData = -72,
        [FlexNetErrorCodeName("LM_LOCALFILTER")]
        [Description("Local checkout filter requested request.")]
        FlexNet_LocalFilter = -73,
        [FlexNetErrorCodeName("LM_ENDPATH")]
        [Description("Attempt to read beyond the end of LF path.")]
        FlexNet_EndPath = -74,
        [FlexNetErrorCodeName("LM_VMS_SETIMR_FAILED")]
        [Description("VMS SYS$SETIMR call failed.")]
        FlexNet_VmsSetimrFailed = -75,
        [FlexNetErrorCodeName("LM_INTERNAL_ERROR")]
        [Description("Internal FLEXlm error -- Please report.")]
        FlexNet_InternalError = -76,
        [FlexNetErrorCodeName("LM_BAD_VERSION")]
        [Description("Version number must be string of dec float.")]
        FlexNet_BadVersion = -77,
        [FlexNetErrorCodeName("LM_NOADMINAPI")]
        [Description("FLEXadmin API functions not available.")]
        FlexNet_NoAdminApi = -78,
        /// <summary>
        /// The Description texts of -79, -80 and -81 quote their own numbers. If one of these
        /// values is changed, its text must change with it or the two will disagree.
        /// </summary>
        [FlexNetErrorCodeName("LM_NOFILEOPS")]
        [Description("FLEXlm internal error -79.")]
        FlexNet_NoFileOps = -79,
        [FlexNetErrorCodeName("LM_NODATAFILE")]
        [Description("FLEXlm internal error -80.")]
        FlexNet_NoDataFile = -80,
        [FlexNetErrorCodeName("LM_NOFILEVSEND")]
        [Description("FLEXlm internal error -81.")]
        FlexNet_NoFileVSend = -81,
        [FlexNetErrorCodeName("LM_BADPKG")]
        [Description("Invalid PACKAGE line in license file.")]
        FlexNet_BadPackage = -82,
        [FlexNetErrorCodeName("LM_SERVOLDVER")]
        [Description("Server FLEXlm version older than client's.")]
        FlexNet_ServerOldVersion = -83,
        [FlexNetErrorCodeName("LM_USER_BASED")]
        [Description("Incorrect number of USERS/HOSTS INCLUDED in options file -- see server log.")]
        FlexNet_UserBased = -84,
        [FlexNetErrorCodeName("LM_NOSERVCAP")]
        [Description("Server doesn't support this request.")]
        FlexNet_NoServerCapability = -85,
        /// <summary>
        /// The values jump from -85 to -87, and no member has the value -86.
        /// Enum.IsDefined(typeof(ReturnCodes), -86) returns false, and
        /// ((ReturnCodes)(-86)).ToString() returns "-86".
        /// </summary>
        [FlexNetErrorCodeName("LM_MAXLIMIT")]
        [Description("Checkout exceeds MAX specified in options file.")]
        FlexNet_MaxLimit = -87,
        [FlexNetErrorCodeName("LM_BADSYSDATE")]
        [Description("System clock has been set back.")]
        FlexNet_BadSysDate = -88,
        [FlexNetErrorCodeName("LM_PLATNOTLIC")]
        [Description("This platform not authorized by license.")]
        FlexNet_PlatformNotLic = -89,
        [FlexNetErrorCodeName("LM_FUTURE_FILE")]
        [Description("Future license file format or misspelling in license file.")]
        FlexNet_FutureFile = -90,
        [FlexNetErrorCodeName("LM_DEFAULT_SEEDS")]
        [Description("ENCRYPTION_SEEDs are non-unique.")]
        FlexNet_DefaultSeeds = -91,
        [FlexNetErrorCodeName("LM_SERVER_REMOVED")]
        [Description("Server removed during reread, or server hostid mismatch with license.")]
        FlexNet_ServerRemoved = -92,
        [FlexNetErrorCodeName("LM_POOL")]
        [Description("This feature is available in a different license pool.")]
        FlexNet_Pool = -93,
        [FlexNetErrorCodeName("LM_LGEN_VER")]
        [Description("Attempt to generate license with incompatible attributes.")]
        FlexNet_LgenVer = -94,
        [FlexNetErrorCodeName("LM_NOT_THIS_HOST")]
        [Description("Network connect to THIS_HOST failed.")]
        FlexNet_NoteThisHost = -95,
        [FlexNetErrorCodeName("LM_HOSTDOWN")]
        [Description("Server node is down or not responding.")]
        FlexNet_HostDown = -96,
        [FlexNetErrorCodeName("LM_VENDOR_DOWN")]
        [Description("The desired vendor daemon is down.")]
        FlexNet_VendorDown = -97,
        [FlexNetErrorCodeName("LM_CANT_DECIMAL")]
        [Description("The FEATURE line can't be converted to decimal format.")]
        FlexNet_CantDecimal = -98,
        [FlexNetErrorCodeName("LM_BADDECFILE")]
        [Description("The decimal format license is typed incorrectly.")]
        FlexNet_BadDecFimalFile = -99,
        [FlexNetErrorCodeName("LM_REMOVE_LINGER")]
        [Description("Cannot remove a lingering license.")]
        FlexNet_RemoveLinger = -100,
        [FlexNetErrorCodeName("LM_RESVFOROTHERS")]
        [Description("All licenses are reserved for others.")]
        FlexNet_ReservedForOthers = -101,
        [FlexNetErrorCodeName("LM_BORROW_ERROR")]
        [Description("A FLEXid borrow error occurred.")]
        FlexNet_BorrowError = -102,
        /// <summary>
        /// -103 and -177 to -179 concern Terminal Server remote clients. -177 is an unsupported
        /// Windows platform, -178 a mutex that could not be created or reopened, and -179 a second
        /// checkout where only one is allowed.
        /// </summary>
        [FlexNetErrorCodeName("LM_TSOK_ERR")]
        [Description("Terminal Server remote client not allowed.")]
        FlexNet_TSOKError = -103,
        [FlexNetErrorCodeName("LM_BORROW_TOOLONG")]
        [Description("Cannot borrow that long.")]
        FlexNet_BorrowTooLong = -104,
        [FlexNetErrorCodeName("LM_UNBORROWED_ALREADY")]
        [Description("Feature already returned to server.")]
        FlexNet_UnborrowedAlready = -105,
        [FlexNetErrorCodeName("LM_SERVER_MAXED_OUT")]
        [Description("License server out of network connections.")]
        FlexNet_ServerMaxedOut = -106,
        [FlexNetErrorCodeName("LM_NOBORROWCOMP")]
        [Description("Can't borrow a PACKAGE component.")]
        FlexNet_NoBorrowComponent = -107,
        [FlexNetErrorCodeName("LM_BORROW_METEREMPTY")]
        [Description("Licenses all borrowed or meter empty.")]
        FlexNet_BorrowOrMeterEmpty = -108,
        [FlexNetErrorCodeName("LM_NOBORROWMETER")]
        [Description("No Borrow Meter Found.")]
        FlexNet_NoBorrowMeter = -109,
        [FlexNetErrorCodeName("LM_NODONGLE")]
        [Description("Dongle not attached, or can't read dongle.")]
        FlexNet_NoDongle = -110,
        [FlexNetErrorCodeName("LM_NORESLINK")]
        [Description("lmgr.res, Windows Resource file, not linked.")]
        FlexNet_NoResourceLinked = -111,
        [FlexNetErrorCodeName("LM_NODONGLEDRIVER")]
        [Description("Missing Dongle Driver.")]
        FlexNet_NoDongleDriver = -112,
        [FlexNetErrorCodeName("LM_FLEXLOCK2CKOUT")]
        [Description("Two FLEXlock checkouts attempted.")]
        FlexNet_TwoFlexlockCheckout = -113,
        [FlexNetErrorCodeName("LM_SIGN_REQ")]
        [Description("SIGN= attribute required, but missing from license")]
        FlexNet_SignRequired = -114,
        [FlexNetErrorCodeName("LM_PUBKEY_ERR")]
        [Description("Error in Public Key package.")]
        FlexNet_PublicKeyError = -115,
        [FlexNetErrorCodeName("LM_NOTRLSUPPORT")]
        [Description("TRL not supported for this platform.")]
        FlexNet_NoTrlSupport = -116,
        /// <summary>
        /// This member shares the value -116 with FlexNet_NoTrlSupport and has no attributes of its
        /// own. The two names compare equal, and a switch cannot have a case label for each.
        /// Converting -116 back to a name with ToString or Enum.GetName gives one of the two, with
        /// no fixed choice. Reading attributes through that name may therefore find none.
        /// </summary>
        FlexNet_NoCroSupport = -116,
        [FlexNetErrorCodeName("LM_BORROW_LINGER_ERR")]
        [Description("BORROW failed.")]
        FlexNet_BorrowLingerError = -117,
        [FlexNetErrorCodeName("LM_BORROW_EXPIRED")]
        [Description("BORROW period has expired.")]
        FlexNet_BorrowExpired = -118,
        [FlexNetErrorCodeName("LM_MUST_BE_LOCAL")]
        [Description("lmdown and lmreread must be run on license server node.")]
        FlexNet_MustBeLocal = -119,
        [FlexNetErrorCodeName("LM_BORROW_DOWN")]
        [Description("Cannot lmdown the server when licenses are borrowed.")]
        FlexNet_BorrowDown = -120,
        [FlexNetErrorCodeName("LM_FLOATOK_ONEHOSTID")]
        [Description("FLOAT_OK license must have exactly one dongle hostid.")]
        FlexNet_OneHostId = -121,
        [FlexNetErrorCodeName("LM_BORROW_DELETE_ERR")]
        [Description("Unable to delete local borrow info.")]
        FlexNet_BorrowDeleteError = -122,
        [FlexNetErrorCodeName("LM_BORROW_RETURN_EARLY_ERR")]
        [Description("Support for returning a borrowed license early is not enabled.")]
        FlexNet_BorrowReturnEarlyError = -123,
        [FlexNetErrorCodeName("LM_BORROW_RETURN_SERVER_ERR")]
        [Description("Error returning borrowed license on server.")]
        FlexNet_BorrowReturnServerError = -124,
        [FlexNetErrorCodeName("LM_CANT_CHECKOUT_JUST_PACKAGE")]
        [Description("Error when trying to just checkout a PACKAGE(BUNDLE).")]
        FlexNet_CantCheckoutJustPackage = -125,
        [FlexNetErrorCodeName("LM_COMPOSITEID_INIT_ERR")]
        [Description("Composite Hostid not initialized.")]
        FlexNet_CompositeIdInitError = -126,
        [FlexNetErrorCodeName("LM_COMPOSITEID_ITEM_ERR")]
        [Description("An item needed for Composite Hostid missing or invalid.")]
        FlexNet_CompositeIdItemError = -127,
        [FlexNetErrorCodeName("LM_BORROW_MATCH_ERR")]
        [Description("Error, borrowed license doesn't match any known server license..")]
        FlexNet_BorrowMatchError = -128,
        [FlexNetErrorCodeName("LM_NULLPOINTER")]
        [Description("A null pointer was detected.")]
        FlexNet_NullPointer = -129,
        [FlexNetErrorCodeName("LM_BADHANDLE")]
        [Description("A bad handle was used.")]
        FlexNet_BadHandle = -130,
        [FlexNetErrorCodeName("LM_EMPTYSTRING")]
        [Description("An emptstring was detected.")]
        FlexNet_EmptyString = -131,
        [FlexNetErrorCodeName("LM_BADMEMORYACCESS")]
        [Description("Tried to asscess memory that we shouldn't have.")]
        FlexNet_BadMemoryAccess = -132,
        [FlexNetErrorCodeName("LM_NOTSUPPORTED")]
        [Description("Operation is not supported yet.")]
        FlexNet_NotSupported = -133,
        [FlexNetErrorCodeName("LM_NULLJOBHANDLE")]
        [Description("The job handle was NULL.")]
        FlexNet_NullJobHandle = -134,
        [FlexNetErrorCodeName("LM_EVENTLOG_INIT_ERR")]
        [Description("Error enabling event log.")]
        FlexNet_EventLogInitError = -135,
        [FlexNetErrorCodeName("LM_EVENTLOG_DISABLED")]
        [Description("Event logging is disabled.")]
        FlexNet_EventLogDisabled = -136,
        [FlexNetErrorCodeName("LM_EVENTLOG_WRITE_ERR")]
        [Description("Error writing to event log.")]
        FlexNet_EventLogWriteError = -137,
        [FlexNetErrorCodeName("LM_BADINDEX")]
        [Description("Internal error. An invalid array index was used.")]
        FlexNet_BadIndex = -138,
        [FlexNetErrorCodeName("LM_TIMEOUT")]
        [Description("a timeout has occured.")]
        FlexNet_Timeout = -139,
        [FlexNetErrorCodeName("LM_BADCOMMAND")]
        [Description("A bad command was found in a message.")]
        FlexNet_BadCommand = -140,
        [FlexNetErrorCodeName("LM_SOCKET_BROKEN_PIPE")]
        [Description("Error writing to socket. Peer has closed socket.")]
        FlexNet_SockedBrokenPipe = -141,
        [FlexNetErrorCodeName("LM_INVALID_SIGNATURE")]
        [Description("Attempting to generate version specific license tied to a single hostid, which is composite.")]
        FlexNet_InvalidSignature = -142,
        [FlexNetErrorCodeName("LM_UNCOUNTED_NOT_SUPPORTED")]
        [Description("Version specific signatures are not supported for uncounted licenses.")]
        FlexNet_UncountedNotSupported = -143,
        [FlexNetErrorCodeName("LM_REDUNDANT_SIGNATURES")]
        [Description("License template contains redundant signature specifiers.")]
        FlexNet_RedundantSignatures = -144,
        /// <summary>
        /// -145 to -154 follow one pattern: native name LM_BADCODE_&lt;tag&gt; maps to member
        /// FlexNet_BadCode&lt;tag&gt;. The tags are V71 and V80, each with _LK and _SIGN, and V81
        /// and V84, each with _LK, _SIGN and _SIGN2. That gives 2 + 2 + 3 + 3 = 10 values in
        /// declaration order. -155 and -156 then cover a missing license key and a bad AUTH
        /// signature.
        /// </summary>
        [FlexNetErrorCodeName("LM_BADCODE_V71_LK")]
        [Description("Bad V71_LK signature..")]
        FlexNet_BadCodeV71_LK = -145,
        [FlexNetErrorCodeName("LM_BADCODE_V71_SIGN")]
        [Description("Bad V71_SIGN signature.")]
        FlexNet_BadCodeV71_SIGN = -146,
        [FlexNetErrorCodeName("LM_BADCODE_V80_LK")]
        [Description("Bad V80_LK signature.")]
        FlexNet_BadCodeV80_LK = -147,
        [FlexNetErrorCodeName("LM_BADCODE_V80_SIGN")]
        [Description("Bad V80_SIGN signature.")]
        FlexNet_BadCodeV80_SIGN = -148,
        [FlexNetErrorCodeName("LM_BADCODE_V81_LK")]
        [Description("Bad V81_LK signature.")]
        FlexNet_BadCodeV81_LK = -149,
        [FlexNetErrorCodeName("LM_BADCODE_V81_SIGN")]
        [Description("Bad V81_SIGN signature.")]
        FlexNet_BadCodeV81_SIGN = -150,
        [FlexNetErrorCodeName("LM_BADCODE_V81_SIGN2")]
        [Description("Bad V81_SIGN2 signature.")]
        FlexNet_BadCodeV81_SIGN2 = -151,
        [FlexNetErrorCodeName("LM_BADCODE_V84_LK")]
        [Description("Bad V84_LK signature.")]
        FlexNet_BadCodeV84_LK = -152,
        [FlexNetErrorCodeName("LM_BADCODE_V84_SIGN")]
        [Description("Bad V84_SIGN signature.")]
        FlexNet_BadCodeV84_SIGN = -153,
        [FlexNetErrorCodeName("LM_BADCODE_V84_SIGN2")]
        [Description("Bad V84_SIGN2 signature.")]
        FlexNet_BadCodeV84_SIGN2 = -154,
        [FlexNetErrorCodeName("LM_LK_REQ")]
        [Description("License key required but missing from the license certificate.")]
        FlexNet_LicenseKeyRequired = -155,
        [FlexNetErrorCodeName("LM_BADAUTH")]
        [Description("Bad AUTH={} signature.")]
        FlexNet_BadAuth = -156,
        /// <summary>
        /// Trusted-storage results are -157, -158, -161, -170 and -203 to -208, and -220 limits
        /// checkout to trusted-storage features. Activation and fulfillment results sit between
        /// them at -159, -160, -162 to -165 and -169. These groups interleave by value, so no range
        /// test separates them.
        /// </summary>
        [FlexNetErrorCodeName("LM_REPAIR_NEEDED")]
        [Description("TS record invalid.")]
        FlexNet_TrustedStorageRepairNeeded = -157,
        [FlexNetErrorCodeName("LM_TS_OPEN")]
        [Description("Cannot open TS.")]
        FlexNet_TrustedStorageCantOpen = -158,
        [FlexNetErrorCodeName("LM_BAD_FULFILLMENT")]
        [Description("Invalid fulfillment record.")]
        FlexNet_BadFulfillment = -159,
        [FlexNetErrorCodeName("LM_BAD_ACTREQ")]
        [Description("Invalid activation request received.")]
        FlexNet_BadActivationRequest = -160,
        [FlexNetErrorCodeName("LM_TS_NO_FULFILL_MATCH")]
        [Description("No fulfillment exists in trusted storage which matches the request.")]
        FlexNet_TrustedStorageNoFulfillmentMatch = -161,
        [FlexNetErrorCodeName("LM_BAD_ACT_RESP")]
        [Description("Invalid activation response received.")]
        FlexNet_BadActivationResponse = -162,
        [FlexNetErrorCodeName("LM_CANTRETURN")]
        [Description("Can't return the fulfillment.")]
        FlexNet_CantReturn = -163,
        [FlexNetErrorCodeName("LM_RETURNEXCEEDSMAX")]
        [Description("Return would exceed max count(s).")]
        FlexNet_ReturnExceedsMax = -164,
        [FlexNetErrorCodeName("LM_NO_REPAIRS_LEFT")]
        [Description("No repair count left.")]
        FlexNet_NoRepairsLeft = -165,
        [FlexNetErrorCodeName("LM_NOT_ALLOWED")]
        [Description("Specified operation is not allowed.")]
        FlexNet_NotAllowed = -166,
        [FlexNetErrorCodeName("LM_ENTLEXCLUDE")]
        [Description("User/host on EXCLUDE list for entitlement.")]
        FlexNet_EntitlementExclude = -167,
        [FlexNetErrorCodeName("LM_ENTLNOTINCLUDE")]
        [Description("User/host not in INCLUDE list for entitlement.")]
        FlexNet_EntitlementNotInclude = -168,
        [FlexNetErrorCodeName("LM_ACTIVATION")]
        [Description("Activation error.")]
        FlexNet_ActivationError = -169,
        [FlexNetErrorCodeName("LM_TS_BADDATE")]
        [Description("Invalid date format in trusted storage.")]
        FlexNet_TrustedStorageBadDate = -170,
        [FlexNetErrorCodeName("LM_ENCRYPTION_FAILED")]
        [Description("Encryption failed.")]
        FlexNet_EncryptionFailed = -171,
        [FlexNetErrorCodeName("LM_DECRYPTION_FAILED")]
        [Description("Decryption failed.")]
        FlexNet_DecryptionFailed = -172,
        [FlexNetErrorCodeName("LM_BADCONTEXT")]
        [Description("Bad filter context.")]
        FlexNet_BadContext = -173,
        [FlexNetErrorCodeName("LM_SUPERSEDE_CONFLICT")]
        [Description("SUPERSEDE and SUPERSEDE_SIGN can't be used at the same time.")]
        FlexNet_SupersedeConflict = -174,
        [FlexNetErrorCodeName("LM_INVALID_SUPERSEDE_SIGN")]
        [Description("Invalid SUPERSEDE_SIGN syntax.")]
        FlexNet_InvalidSupersedeSign = -175,
        [FlexNetErrorCodeName("LM_SUPERSEDE_SIGN_EMPTYSTRING")]
        [Description("SUPERSEDE_SIGN does not contain any license signature.")]
        FlexNet_SupersedeSignEmptyString = -176,
        [FlexNetErrorCodeName("LM_ONE_TSOK_PLATFORM_ERR")]
        [Description("ONE_TS_OK is not supported in this Windows Platform.")]
        FlexNet_OneTsOkPlatformError = -177,
        [FlexNetErrorCodeName("LM_ONE_TSOK_MTX_ERR")]
        [Description("Failed to create or reopen the mutex. Terminal Server Remote Client checkout not allowed.")]
        FlexNet_OneTsOkMutexError = -178,
        [FlexNetErrorCodeName("LM_ONE_TSOK_ERR")]
        [Description("Only One Terminal Server Remote Client checkout is allowed for this feature.")]
        FlexNet_OneTsOkError = -179,
        /// <summary>
        /// -180 to -182 carry internal-error texts that quote their own numbers, as -79 to -81 do.
        /// Keep the text and the value in step if either is edited.
        /// </summary>
        [FlexNetErrorCodeName("LM_SSIDNULL")]
        [Description("Internal Error - 180. Please report to Flexera Software LLC..")]
        FlexNet_SsidNull = -180,
        [FlexNetErrorCodeName("LM_SMTXNOTREL")]
        [Description("Internal Error - 181. Please report to Flexera Software LLC..")]
        FlexNet_SmtxNotRel = -181,
        [FlexNetErrorCodeName("LM_MTXNOPERM")]
        [Description("Internal Error - 182. Please report to Flexera Software LLC..")]
        FlexNet_MtxNoPerm = -182,
        [FlexNetErrorCodeName("LM_COMPOSITEID_ETHER_ERR")]
        [Description("More than one ethernet hostid not supported in composite hostid definition.")]
        FlexNet_CompositeIdEthernetError = -183,
        [FlexNetErrorCodeName("LM_LIC_FILE_CHAR_EXCEED")]
        [Description("The number of characters in the license file paths exceeds the permissible limit.")]
        FlexNet_LicenseFileCharExceed = -184,
        /// <summary>
        /// -71 reports a bad TZ environment variable. -185 to -188 cover a bad TZ keyword, an
        /// invalid client time-zone override, zone information that could not be obtained and an
        /// unauthorized client zone. They share no numeric range with -71, so time-zone handling
        /// must list both places.
        /// </summary>
        [FlexNetErrorCodeName("LM_TZ_INVALID_SYNTAX")]
        [Description("Invalid TZ keyword syntax..")]
        FlexNet_TzInvalidSyntax = -185,
        [FlexNetErrorCodeName("LM_TZ_INVALID_TZONE_SPEC")]
        [Description("Invalid time zone override specification in the client.")]
        FlexNet_TzInvalidTimeZoneSpec = -186,
        [FlexNetErrorCodeName("LM_TZ_INVALID_TZONE_INFO")]
        [Description("The time zone information could not be obtained..")]
        FlexNet_TzInvalidTimeZoneInfo = -187,
        [FlexNetErrorCodeName("LM_TZ_UNAUTHORIZED")]
        [Description("License client time zone not authorized for license rights.")]
        FlexNet_TzUnauthorized = -188,
        /// <summary>
        /// -189 to -193 cover virtual-machine rules: bad VM_PLATFORMS syntax, a physical-only
        /// feature, a virtual-only feature, an unauthorized VM platform and vendor keys without
        /// virtualization support. -190 and -191 are opposites. VM attribute and host ID failures
        /// sit apart at -210, -211 and -215.
        /// </summary>
        [FlexNetErrorCodeName("LM_INVALID_VM_PLATFORMS")]
        [Description("Invalid VM_PLATFORMS syntax.")]
        FlexNet_InvalidVmPlatforms = -189,
        [FlexNetErrorCodeName("LM_VM_PHYSICAL_ONLY")]
        [Description("Feature can be check-out from Physical machine only.")]
        FlexNet_VmPhysicalOnly = -190,
        [FlexNetErrorCodeName("LM_VM_VIRTUAL_ONLY")]
        [Description("Feature can be check-out from Virtual machine only.")]
        FlexNet_VmVirtualOnly = -191,
        [FlexNetErrorCodeName("LM_VM_NOT_SUPPORT")]
        [Description("VM platform not authorized by license.")]
        FlexNet_VmNotSupported = -192,
        [FlexNetErrorCodeName("LM_VM_BAD_KEY")]
        [Description("FNP vendor keys do not support Virtualization feature.")]
        FlexNet_VmBadKey = -193,
        [FlexNetErrorCodeName("LM_MAXLIMIT_EXCEED")]
        [Description("Checkout request denied as it exceeds the MAX limit specified in the options file.")]
        FlexNet_MaxLimitExceed = -194,
        /// <summary>
        /// -195 to -197 cover the binding agent: an internal API error, a communication error and
        /// an invalid version. Their member names all begin FlexNet_BindingAgentApi, including the
        /// communication and version cases.
        /// </summary>
        [FlexNetErrorCodeName("LM_BA_API_INTERNAL_ERROR")]
        [Description("Binding agent API - Internal error.")]
        FlexNet_BindingAgentApiError = -195,
        [FlexNetErrorCodeName("LM_BA_COMM_ERROR")]
        [Description("Binding agent communication error.")]
        FlexNet_BindingAgentApiCommError = -196,
        [FlexNetErrorCodeName("LM_INVALID_BA_VERSION")]
        [Description("Invalid Binding agent version.")]
        FlexNet_BindingAgentApiVersionError = -197,
        [FlexNetErrorCodeName("LM_UNSUPPORTED_FEATURE_HOSTID")]
        [Description("Unsupported hostid provided in feature line.")]
        FlexNet_UnsupportedFeatureHostid = -198,
        [FlexNetErrorCodeName("LM_SERVERQUERY_LOAD_REQUEST_FAILED")]
        [Description("Failed to load ServerQuery request.")]
        FlexNet_ServerQueryLoadRequestFailed = -199,
        [FlexNetErrorCodeName("LM_SERVERQUERY_RESPONSE_FAILED")]
        [Description("Failed to generate ServerQuery response.")]
        FlexNet_ServerQueryResponseFailed = -200,
        [FlexNetErrorCodeName("LM_INVALID_IPADDRESS")]
        [Description("Invalid IPaddress used while overriding.")]
        FlexNet_InvaliedIpAddress = -201,
        [FlexNetErrorCodeName("LM_UNRESOLVED_FEATURE")]
        [Description("Returning borrowed feature failed as same feature borrowed from different Vendor daemons.")]
        FlexNet_UnresolvedFeature = -202,
        [FlexNetErrorCodeName("LM_TS_GET_TOTAL_FEAT_COUNT_FAILED")]
        [Description("Failed to get the total feature count.")]
        FlexNet_TrustedStorageFeatureCountFailed = -203,
        [FlexNetErrorCodeName("LM_TS_ACT_RECLAIM_NOT_ALLOWED")]
        [Description("Activation borrow reclaim operation is not allowed.")]
        FlexNet_TrsutedStorageActReclaimNotAllowed = -204,
        [FlexNetErrorCodeName("LM_TS_ACT_RECLAIM_FAILED")]
        [Description("Failed to perform activation borrow reclaim operation.")]
        FlexNet_TrustedStorageActReclaimFailed = -205,
        [FlexNetErrorCodeName("LM_TS_ACT_RECLAIM_NO_DR_FOUND")]
        [Description("No deduction record found for the requested client host.")]
        FlexNet_TrustedStorageActReclaimNoDrFound = -206,
        [FlexNetErrorCodeName("LM_TS_ACT_RECLAIM_LS_TS_NOT_SUPPORTED")]
        [Description("The license server does not support trusted storage.")]
        FlexNet_TrustedStorageActReclaimServerNotSupported = -207,
        [FlexNetErrorCodeName("LM_TS_SAVE_ERROR")]
        [Description("Trusted storage could not be saved.")]
        FlexNet_TrustedStorageSaveError = -208,
        [FlexNetErrorCodeName("LM_MAXSERVERS")]
        [Description("Maximum number of servers reached.")]
        FlexNet_MaxServers = -209,
        [FlexNetErrorCodeName("LM_LICSRVC_FAILED")]
        [Description("License service failed to return VM attributes.")]
        FlexNet_LicensingServiceFailed = -210,
        [FlexNetErrorCodeName("LM_NO_VMATTR_PHY_SYS")]
        [Description("VM attributes not available on physical machine.")]
        FlexNet_NoVmAttrPhysicalSys = -211,
        /// <summary>
        /// -212 to -214 concern the licensing service during normal calls, while the positive
        /// values 20 and 21 report on the same service during lc_flexinit. -213 and 20 describe the
        /// same missing service but have opposite signs and different member prefixes, FlexNet_ and
        /// FlexInit_. A test for a missing service must therefore check both values.
        /// </summary>
        [FlexNetErrorCodeName("LM_LIC_SVC_DISABLED")]
        [Description("FlexNet Licensing Service was found to be disabled.")]
        FlexNet_LicensingServiceDisabled = -212,
        [FlexNetErrorCodeName("LM_LIC_SVC_NOTINSTALLED")]
        [Description("FlexNet Licensing Service is not installed.")]
        FlexNet_LicensingServiceNotInstalled = -213,
        [FlexNetErrorCodeName("LM_LIC_SVC_VER_ERR")]
        [Description("FlexNet Licensing Service version is not as expected.")]
        FlexNet_LicensingServiceVersionError = -214,
        [FlexNetErrorCodeName("LM_VM_HOSTID_NOT_AVAILABLE")]
        [Description("The VM Host ID is not available.")]
        FlexNet_VmHostidNotAvailable = -215,
        /// <summary>
        /// -216 to -219 concern the checkout-avail option, whose native names use COAVAIL and whose
        /// member names use CheckoutAvail. -216 covers a reconnection that did not get every
        /// requested license. -217 to -219 cover an unsupported flag, PACKAGE licenses and
        /// checkout-avail not being supported at all.
        /// </summary>
        [FlexNetErrorCodeName("LM_COAVAIL_RECONN_NOT_ALL_CNT_AVAIL")]
        [Description("Failed to get all requested license(s) in reconnection.")]
        FlexNet_CheckoutAvailReconnFailed = -216,
        [FlexNetErrorCodeName("LM_COAVAIL_FLAG_NOT_SUPPORTED")]
        [Description("The supplied checkout option flag is not supported.")]
        FlexNet_CheckoutAvailFlagNotSupported = -217,
        [FlexNetErrorCodeName("LM_COAVAIL_PACKAGE_NOT_SUPPORTED")]
        [Description("The checkout-avail flag is not supported with PACKAGE licenses.")]
        FlexNet_CheckoutAvailPackageNotSupported = -218,
        [FlexNetErrorCodeName("LM_COAVAIL_UNSUPPORTED")]
        [Description("The checkout-avail (COAVAIL) checkout is not supported.")]
        FlexNet_CheckoutAvailNotSupported = -219,
        [FlexNetErrorCodeName("LM_ONLY_TS_ALLOWED")]
        [Description("Only trusted Storage features are allowed to checkout.")]
        FlexNet_OnlyTrsutedStorageAllowed = -220,
        /// <summary>
        /// This is the last and lowest value, and it has no trailing comma, so a member added after
        /// it needs one first. A new member must take a number not already used, or it becomes an
        /// alias, as -116 shows.
        /// </summary>
        [FlexNetErrorCodeName("LM_TRANSFER_TO_SELF_NOT_ALLOWED")]
        [Description("A transfer from a license server on the same machine is not allowed.")]
        FlexNet_TransferToSelfNotAllowed = -221
    }
}
