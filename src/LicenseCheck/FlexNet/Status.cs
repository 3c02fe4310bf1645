/*
 * Declares integer status codes, each carrying a Description attribute whose text can be read
 * through System.ComponentModel as a display label.
 */
using System.ComponentModel;

namespace VALROTOR.FlexNet
{
    internal enum Status : int
    {
        /// <summary>
        /// Because error is 0, a Status field left at its default value reads as error, not notSet.
        /// </summary>
        [Description("Error")]
        error = 0,
        [Description("Success")]
        success = 1,
        [Description("Not set")]
        notSet = 2,
        [Description("Cancelled by caller")]
        cancelledByCaller = 3,
        [Description("Creating request")]
        creatingRequest = 4,
        [Description("Request created")]
        requestCreated = 5,
        [Description("Context created")]
        contextCreated = 6,
        [Description("Connected to remote server")]
        connected = 7,
        [Description("Request Sent")]
        requestSent = 8,
        [Description("Polling for response")]
        polling = 9,
        [Description("Waiting for response")]
        waiting = 10,
        [Description("Done")]
        done = 11,
    };
}
