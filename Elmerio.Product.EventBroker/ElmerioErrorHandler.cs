/*
 * Translates exceptions thrown by WCF service operations into typed SOAP faults. The constructor
 * fills the dictionary with one action per exception type, and ApplyDispatchBehavior attaches this
 * instance to every channel dispatcher of the host. When an operation throws, ProvideFault looks
 * up the exception's exact runtime type; a matching action wraps the message in a detail class and
 * replaces the outgoing fault through SetGenericFaultException. A subclass of a mapped exception
 * finds no entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The error dictionary maintains a mapping of error Type to a delegate that
    /// can translate that error into a WCF Fault Exception.
    /// </summary>
    public class ElmerioErrorHandler : Dictionary<Type, ElmerioErrorHandlerDelegate.ErrorHandlerAction>, IElmerioErrorHandler, IErrorHandler, IServiceBehavior
    {
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, so registering the same type
        /// twice fails at construction. A new mapping needs an exception type, a DataContract
        /// detail class and a private action here.
        /// </summary>
        public ElmerioErrorHandler()
        {
            this.Add(typeof(EventBrokerLicenseException), EventBrokerLicenseExceptionAction);
            this.Add(typeof(UIException), UIExceptionAction);
            this.Add(typeof(ElmerioCommunicationException), ElmerioCommunicationExceptionAction);
            this.Add(typeof(ElmerioConfigurationException), ElmerioConfigurationExceptionAction);
            this.Add(typeof(ElmerioEngineException), ElmerioEngineExceptionAction);
            this.Add(typeof(ElmerioLicenseViolationException), ElmerioLicenseViolationExceptionAction);
            this.Add(typeof(ElmerioStartupException), ElmerioStartupExceptionAction);
        }

        #region Methods

        /// <summary>
        /// When overridden in a derived class, enables error-related processing and returns a value that indicates whether subsequent <see cref="IErrorHandler" /> implementations process the error.
        /// </summary>
        /// <param name="error">The exception thrown during processing.</param>
        /// <returns>true if the client faults should be suppressed; otherwise, false.</returns>
        public virtual bool HandleError(Exception error)
        {
            // Always returns false, and no logging or other processing happens here; all
            // translation is done in ProvideFault.
            return false;
        }
        
        public virtual void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            ElmerioErrorHandlerDelegate.ErrorHandlerAction map = null;
            // A FaultException already carries its own fault and is left as built. For any type
            // with no entry, fault stays as passed in. For example, a thrown
            // ElmerioEngineException is found and replaced, while an ArgumentException or a
            // subclass of ElmerioEngineException is not.
            if (!(error is FaultException) && this.TryGetValue(error.GetType(), out map))
            {
                map(error, version, ref fault);
            }
        }

        public virtual void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public virtual void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public virtual void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // The same instance, and so the same dictionary, serves every dispatcher of the host.
            foreach (ChannelDispatcher dispatcher in serviceHostBase.ChannelDispatchers)
            {
                dispatcher.ErrorHandlers.Add(this);
            }
        }

        protected static void SetGenericFaultException<T>(T message,
            MessageVersion version, 
            ref Message fault)
        {
            // Uses ExceptionResources.DefaultFaultReason as the reason text instead of one
            // supplied by the caller.
            SetGenericFaultException(message, version, ref fault, ExceptionResources.DefaultFaultReason);
        }

        protected static void SetGenericFaultException<T>(T message, 
            MessageVersion version, 
            ref Message fault, 
            string faultReason)
        {
            // The message object becomes the serialized fault detail, and faultReason becomes its
            // reason text. For example, with T = ElmerioEngineFault the action becomes
            // FaultConstants.DefaultFaultAction + "/ElmerioEngineFault".
            FaultException<T> faultException = new FaultException<T>(
                message, 
                new FaultReason(faultReason));
            MessageFault messageFault = faultException.CreateMessageFault();
            // The action must equal the one in the FaultDescription of T so clients match the typed
            // fault; each detail type has its own.
            fault = Message.CreateMessage(version, messageFault, FaultConstants.DefaultFaultAction + "/" + typeof(T).Name);
        }

        private static void ElmerioStartupExceptionAction(Exception error, MessageVersion version, ref Message fault)
        {
            // Each action passes error.Message twice, as the detail's Message and as the fault
            // reason, so clients see the same text in both.
            SetGenericFaultException(
                new ElmerioStartupFault(error.Message),
                version, 
                ref fault, 
                error.Message);
        }

        private static void UIExceptionAction(Exception error, MessageVersion version, ref Message fault)
        {
            SetGenericFaultException(new UIFault(error.Message), version, ref fault, error.Message);
        }

        private static void EventBrokerLicenseExceptionAction(Exception error, MessageVersion version, ref Message fault)
        {
            SetGenericFaultException(new EventBrokerLicenseFault(error.Message),
                                     version, ref fault, error.Message);
        }

        private static void ElmerioLicenseViolationExceptionAction(Exception error, MessageVersion version, ref Message fault)
        {
            SetGenericFaultException(new ElmerioLicenseViolationFault(error.Message),
                                     version, ref fault, error.Message);
        }

        private static void ElmerioEngineExceptionAction(Exception error, MessageVersion version, ref Message fault)
        {
            SetGenericFaultException(new ElmerioEngineFault(error.Message), version, ref fault, error.Message);
        }

        private static void ElmerioConfigurationExceptionAction(Exception error, MessageVersion version, ref Message fault)
        {
            SetGenericFaultException(new ElmerioConfigurationFault(error.Message),
                                     version, ref fault, error.Message);
        }

        private static void ElmerioCommunicationExceptionAction(Exception error, MessageVersion version, ref Message fault)
        {
            // Like the other actions, this one differs only in its detail type, which also sets
            // the action suffix.
            SetGenericFaultException(new ElmerioCommunicationFault(error.Message), version, ref fault, error.Message);
        }

        #endregion
    }
}
