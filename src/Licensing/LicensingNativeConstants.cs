/*
 * Defines the numeric codes and option values for the FlexNet activation library: initialization
 * results, communication kinds, fulfillment types, activation errors, activation modes, callback
 * replies and host identifier types. Most members carry a DescriptionAttribute. GetDescription in
 * ReturnCodesExtension returns that text only when the native lookup has no text for the same
 * integer. The integer value of each member, not its name or its position, is what ties it to the
 * native side, so renumbering a member changes which text and meaning it gets. ActivationError
 * groups one activation error with two further unsigned error numbers.
 */
namespace VALROTOR.FlexNet
{
    /// <summary>
    /// Results of loading and initializing the activation library, where 0 is success. Values run 0
    /// to 7 and then jump to 20 and 21, so a code such as 10 has no member. For such a code
    /// GetDescription, after an empty native lookup, returns the digits "10". A default-initialized
    /// field of this type reads as success, so a result that was never assigned cannot be told
    /// apart from a real success.
    /// </summary>
    internal enum InitReturnValues
    {
        [System.ComponentModel.Description("Success")]
        success                 = 0,
        [System.ComponentModel.Description("Activation library was not found at the path and name specified. This is likely to be because the path has been incorrectly specified either in the call to flxActCommonLibraryInit, in the preptool configuration file, or in the libpath environment variable.")]
        notFound                = 1,
        [System.ComponentModel.Description("Activation library could not be loaded. This may be because the file could not be opened, or is corrupted in some way.")]
        notLoaded               = 2,
        [System.ComponentModel.Description("The product has been installed on a platform that is not supported.")]
        platformNotSupported    = 3,
        [System.ComponentModel.Description("Initialization of activation library failed.")]
        initFailed              = 4,
        [System.ComponentModel.Description("Unable to allocate resources.")]
        allocationFailed        = 5,
        [System.ComponentModel.Description("This build of the utility has not been processed using the preptool.")]
        preptoolNotUsed         = 6,
        [System.ComponentModel.Description("Activation library has already been loaded.")]
        alreadyLoaded           = 7,
        [System.ComponentModel.Description("The licensing service is not installed.")]
        serviceNotInstalled     = 20,
        [System.ComponentModel.Description("Not enough rights to talk to service. Set service to start automatically to resolve this.")]
        insufficientRights      = 21

    }


    /// <summary>
    /// The members are 0, 1 and 4, with no 2 or 3. Casting an integer such as 2 gives an unnamed
    /// value that Enum.IsDefined rejects, so code must convert from the exact number and not from a
    /// position or count.
    /// </summary>
    internal enum CommunicationTypes
    {
        none                    = 0,
        licenseServer           = 1,
        operationsServer        = 4
    }


    /// <summary>
    /// Unsigned kinds of fulfillment record, numbered 0 to 7 without gaps. Because unknown is 0, a
    /// default-initialized field of this type reads as unknown. Each description is the display
    /// name that GetDescription returns unless the native lookup supplies text for the same number.
    /// </summary>
    internal enum FulfillmentTypes : uint
    {
        [System.ComponentModel.Description("Unknown")]                 unknown                         = 0,
        [System.ComponentModel.Description("Trial")]                   trial                           = 1,
        [System.ComponentModel.Description("Short Code")]              shortCode                       = 2,
        [System.ComponentModel.Description("Emergency")]               emergency                       = 3,
        [System.ComponentModel.Description("Served Activation")]       servedActivation                = 4,
        /// <summary>
        /// Served and publisher kinds each come as a pair, with the overdraft form one above the
        /// plain form (4 and 5, then 6 and 7).
        /// </summary>
        [System.ComponentModel.Description("Served Overdraft Activation")] servedOverdraftActivation  = 5,
        [System.ComponentModel.Description("Publisher Activation")]    publisherActivation             = 6,
        [System.ComponentModel.Description("Publisher Overdraft Activation")] publisherOverdraftActivation = 7
    }


    /// <summary>
    /// All activation error numbers lie in the 50000 range and fit in an int, so ToInt converts
    /// them without overflow. baseError (50000) has no description, so GetDescription returns
    /// "baseError" for it when the native lookup is empty. The numbers 50009, 50013, 50015 and
    /// 50022 have no member. For those, GetField finds no field, no attributes come back, and
    /// GetDescription returns the digits, for example "50013".
    /// </summary>
    internal enum ActivationErrors : uint
    {
        baseError               = 50000,
        [System.ComponentModel.Description("Error caused by an invalid parameter in the function.")]                badParameter                = 50001,
        [System.ComponentModel.Description("Insufficient memory.")]                                                 cantMalloc                  = 50002,
        [System.ComponentModel.Description("This is an internal error.")]                                           openError                   = 50003,
        [System.ComponentModel.Description("This is an internal error.")]                                           closeError                  = 50004,
        [System.ComponentModel.Description("Initialization of API failed.")]                                        initFailed                  = 50005,
        [System.ComponentModel.Description("Generate activation request failed.")]                                  activationRequestFailed     = 50006,
        [System.ComponentModel.Description("Generate return request failed.")]                                      returnRequestFailed         = 50007,
        [System.ComponentModel.Description("Generate repair request failed.")]                                      repairRequestFailed         = 50008,
        [System.ComponentModel.Description("Error when deleting a fulfillment record.")]                            deleteFailed                = 50010,
        [System.ComponentModel.Description("No matching fulfillment record.")]                                      cantFind                    = 50011,
        [System.ComponentModel.Description("Corrupt or incomplete trusted storage or ASR.")]                        internalError               = 50012,
        [System.ComponentModel.Description("Invalid index parameter in API function that requires an index value.")] invalidIndex               = 50014,
        [System.ComponentModel.Description("Specified ASR not found.")]                                             noAsrFound                  = 50016,
        [System.ComponentModel.Description("Failed to add ASR to trusted storage.")]                                addAsrFailed                = 50017,
        [System.ComponentModel.Description("Failed to send request or receive a response for an unspecified reason.")]     sendReceiveFailed       = 50018,
        [System.ComponentModel.Description("Failed to process response for an unspecified reason.")]                processResponseFailed       = 50019,
        [System.ComponentModel.Description("Response corrupted.")]                                                  unknownResponse             = 50020,
        [System.ComponentModel.Description("This ASR has been activated. It can only be activated once so this request has been refused.")] asrAlreadyActivated = 50021,

        /// <summary>
        /// Values 50023 to 50029 cover the short code operations, and 50022 just before them has no
        /// member.
        /// </summary>
        [System.ComponentModel.Description("Cannot perform requested action because there is an outstanding short code transaction. Only one short code transaction for a given alias can be in progress at any one time.")] shortCodePending = 50023,
        [System.ComponentModel.Description("Create a short code activation failure.")]                               shortCodeActivationFailed   = 50024,
        [System.ComponentModel.Description("Create a short code repair failure.")]                                   shortCodeRepairFailed       = 50025,
        [System.ComponentModel.Description("Create a short code return failure.")]                                   shortCodeReturnFailed       = 50026,
        [System.ComponentModel.Description("Cancel a short code transaction failure.")]                              shortCodeCancelFailed       = 50027,
        [System.ComponentModel.Description("Error while processing a short code response.")]                         shortCodeResponseFailed     = 50028,
        /// <summary>
        /// The description holds carriage-return line-feed pairs, so when GetDescription falls back
        /// to it the caller gets three lines of text and not a single line.
        /// </summary>
        [System.ComponentModel.Description("ASR specified in short code function does not support short codes.\r\nor\r\nShort code ASR specified for use in embedded activation.")] shortCodeUnsupported = 50029,
        [System.ComponentModel.Description("Failed to load trusted storage or specified ASR.")]                     loadFailed      = 50030,   
        [System.ComponentModel.Description("Failed to disable fulfillment record in trusted storage.")]            disableFailed   = 50031,
        [System.ComponentModel.Description("The connection to the license server or Operations server timed out.")] timedOut      = 50032,
        [System.ComponentModel.Description("The license server or Operations server did not have enough licenses to satisfy the activation request. Note that the license server will only provide licenses that can be served from a single fulfillment record.")] insufficientLIcenses = 50033,
        [System.ComponentModel.Description("Server does not support this request type. Normally this occurs when the request is corrupted.")]   invalidRequestType = 50034,
        [System.ComponentModel.Description("The license server has no fulfillment records that match this request.")]          noMatchingFulfillment = 50035,
        [System.ComponentModel.Description("The request is invalid.")]                                                          invalidRequest        = 50036,
        [System.ComponentModel.Description("A return request has been sent to a license server that is not the one that served this fulfillment record.")]  returnOutOfChain = 50037,
        [System.ComponentModel.Description("Return request rejected because maximum count will be exceeded. The maximum count records the original number of licenses in a fulfillment record on a license server.")] maximumCountExceeded = 50038,
        [System.ComponentModel.Description("Repair request rejected because the specified number of repairs have already been completed for this fulfillment record.")] insufficientRepairCount = 50039,
        [System.ComponentModel.Description("Error returned by the Operations server.")]                             operationsError = 50040,
        [System.ComponentModel.Description("Failed to connect to the license server or Operations server.")]        connectionFailed = 50041,
        [System.ComponentModel.Description("Error with SSL certificate provided.")]                                 sslError = 50042,
        // internal returnIncomplete error
        [System.ComponentModel.Description("Return not allowed because it would orphan fulfillment records created from the fulfillment to be returned.")] returnIncomplete = 50043,
        // internal localRepair error
        [System.ComponentModel.Description("Error occurred during call to flxActCommonRepairLocalTrustedStorage.")] localRepair = 50044,
        /// <summary>
        /// From 50045 up to the last member, 50054, the numbering has no gaps.
        /// </summary>
        [System.ComponentModel.Description("A FlexEnabled application has requested activation from a license server that uses an earlier version of fulfillment records.")] unsupportedRequestVersion = 50045,
        [System.ComponentModel.Description("A FlexEnabled application has received a response from a license server that contains a fulfillment record that it cannot process.")]    unsupportedResponse = 50046,
        [System.ComponentModel.Description("Configuration Error.")]                                                configurationError = 50047,
        [System.ComponentModel.Description("The requested operation cannot be completed because the fulfillment record has not been specified.")] noProductSet = 50048,
        [System.ComponentModel.Description("An error occurred while attempting to load or validate the TRIAL_PACK_IDS entry in an ASR.")] trialPackAsrError = 50049,
        [System.ComponentModel.Description("Virtualization Policy mismatch.")]                                       virtualizationPolicyMismatch = 50050,
        [System.ComponentModel.Description("Virtual Interface Error.")]                                             virtualInterface = 50051,
        /// <summary>
        /// Codes 50052 to 50054 concern server query requests and responses and close the range.
        /// </summary>
        [System.ComponentModel.Description("Failed to generate ServerQuery request.")]                              serverQueryGenReqError = 50052,
        [System.ComponentModel.Description("ServerQuery response processing failed.")]                               serverQueryResponseFailedError = 50053,
        [System.ComponentModel.Description("The specified fulfillment record not found.")]                           serverQueryFRNotFoundError = 50054
    }


    /// <summary>
    /// Chooses client mode or server mode trusted storage for an activation handle. application is
    /// 0, so an uninitialized field of this type already selects client mode, and server mode has
    /// to be set explicitly.
    /// </summary>
    internal enum ActivationModes
    {
        [System.ComponentModel.Description("Enables activation transactions with client mode trusted storage. Use this mode when creating a handle for an application activation utility.")]
        application = 0,
        [System.ComponentModel.Description("Enables activation transactions with server mode trusted storage. Use this mode when creating a handle for a server activation utility.")]
        server = 1
    }


    /// <summary>
    /// The reply a callback gives to a running request: 0 lets the request continue and 1 cancels
    /// it. The type's default value is continueRequest, and any other integer is not a member.
    /// </summary>
    internal enum CallbackReturn
    {
        continueRequest         = 0,
        cancelRequest           = 1
    }


    /// <summary>
    /// Host identifier kinds keyed by explicit int values that are neither contiguous nor in
    /// declaration order. For example, FLEXID7 is 10 while FLEXID6, listed before it, is 23. The
    /// source order therefore says nothing about the value. DEFAULT is -1, the only negative
    /// member, whereas default(HostidTypes) is 0, which no member has.
    /// </summary>
    internal enum HostidTypes : int
    {
        FlexNet_HOSTID_DEFAULT       = -1, // Special -- use mostspecific hostid workaround
        FlexNet_HOSTID_LONG          = 1,  // !DEPRECATED! 32-bit hostid (4 bytes in length)
        FlexNet_HOSTID_ETHER         = 2,  // MAC address (6 bytes in length total)
        FlexNet_HOSTID_ANY           = 3,  // Special for node-locked nodes -- accepts any hostid
        FlexNet_HOSTID_USER          = 4,  // Username of the account
        FlexNet_HOSTID_DISPLAY       = 5,  // Display of the connected user
        FlexNet_HOSTID_HOSTNAME      = 6,  // Name of the computer
        FlexNet_HOSTID_ID_STRING     = 9,  // Use string defined in Universal Format (FLEXid9-)
        FlexNet_HOSTID_DISK_SERIAL_NUM = 11,  // Serial # of hard drive/storage device -- 01s
        FlexNet_HOSTID_INTERNET      = 12,  // IP Address -- 010x
        FlexNet_HOSTID_DEMO          = 13,  // DF# the string "DEMO" -- 010x (x for inactive, 1 for active)
        FlexNet_HOSTID_ID            = 18,  // Use string defined in Universal Format (FLEXid-)
        FlexNet_HOSTID_FLEXID6       = 23,  // Use string defined in FLEXid 6
        /// <summary>
        /// Values 10, 14 and 15 fall below 23 numerically yet are listed after FLEXID6. The values
        /// 7, 8, 16, 17 and 19 to 22 have no member.
        /// </summary>
        FlexNet_HOSTID_FLEXID7       = 10,  // Embedded host id -- not for general use
        FlexNet_HOSTID_FLEXID8       = 14,  // Embedded host id -- not for general use
        FlexNet_HOSTID_FLEXID9       = 15,  // Embedded host id -- not for general use
        FlexNet_HOSTID_FLEXID10      = 51,  // Caller defined string
        FlexNet_HOSTID_FLEXID11      = 52   // Virtual machine UUID  
    }

    /// <summary>
    /// Groups one failure as an activation error plus two further unsigned numbers. As a struct it
    /// is copied on assignment. Its default has majorError set to 0, which is not an
    /// ActivationErrors member, and both numbers set to 0. The public fields follow the default
    /// sequential layout of C# structs, so their declared order fixes their order in memory.
    /// </summary>
    internal struct ActivationError
    {
        public ActivationErrors majorError;
        public uint minorErrorNo;
        public uint systemErrorNo;
    }
}
