/*
 * Declares the exception types CommonLibrary throws, one per failing native operation. Each
 * derives from CommonLibraryException, so a single catch of the base type handles every handle or
 * setter failure, while catching a subclass picks out one operation. Every type offers a
 * parameterless constructor and a message constructor.
 */
using System;

namespace VALROTOR.FlexNet
{
    /// <summary>
    /// The message passed in is either an enum description or fixed text, chosen by the throwing
    /// method.
    /// </summary>
    internal class CommonLibraryException : Exception
    {
        public CommonLibraryException() { }
        public CommonLibraryException(string message) : base(message) { }
    }

    internal class InitException : CommonLibraryException
    {
        public InitException() { }
        public InitException(string message) : base(message) { }
    }

    internal class OpenHandleException : CommonLibraryException
    {
        public OpenHandleException() { }
        public OpenHandleException(string message) : base(message) { }
    }

    internal class CloseHandleException : CommonLibraryException
    {
        public CloseHandleException() { }
        public CloseHandleException(string message) : base(message) { }
    }

    internal class GetFRCountFromServerTSException : CommonLibraryException
    {
        public GetFRCountFromServerTSException() { }
        public GetFRCountFromServerTSException(string message) : base(message) { }
    }

    internal class SetServerException : CommonLibraryException
    {
        public SetServerException() { }
        public SetServerException(string message) : base(message) { }
    }

    internal class SetCommunicationTypeException : CommonLibraryException
    {
        public SetCommunicationTypeException() { }
        public SetCommunicationTypeException(string message) : base(message) { }
    }

    internal class SetCallbackException : CommonLibraryException
    {
        public SetCallbackException() : base() { }
        public SetCallbackException(string message) : base(message) { }
    }

    internal class SetProxyException : CommonLibraryException
    {
        public SetProxyException() { }
        public SetProxyException(string message) : base(message) { }
    }
}
