/*
 * Base class for clients of the infection control service. InitializeSynapse builds the client
 * only when a Synapse URL is configured, and the registration callback stores the outcome in
 * RegisterUserResponce for callers to read.
 */
using System;
using Renralia.WCF.Synapse.VM;
using Renralia.Infection_Control_and_Prevention;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace ZenlaTro.Core
{
	public abstract class ServiceManager
	{
		private bool SynapseEnabled { get { return !string.IsNullOrEmpty(AppConfigurations.SynapseURL); } }
		public InfectionControlClient RestInfectionClient;
        
		private EndpointAddress InfectionControlURI;

		public InfectionControl_DemoUserRegistration RegisterUserResponce { get; set; }

		public ServiceManager()
		{
			
		}

		public void InitializeSynapse(IGenericMethods GM)
		{
			if (SynapseEnabled)
			{
				InfectionControlURI = new EndpointAddress(AppConfigurations.SynapseURL);

				// An https URL passes true to CreateBasicHttp; any other scheme passes false.
				bool cre = InfectionControlURI.Uri.Scheme.ToLower().Equals("https");

				BasicHttpBinding basicHttpBinding = GM.CreateBasicHttp(cre);

				RestInfectionClient = new InfectionControlClient(basicHttpBinding, InfectionControlURI);
				RestInfectionClient.ClientCredentials.UserName.UserName = "renraliawsapi";
				// The password comes from GM for the endpoint URI string, so changing the URL
				// changes the credential sent.
				RestInfectionClient.ClientCredentials.UserName.Password = GM.GetLicenseString(InfectionControlURI.Uri.ToString());
				RestInfectionClient.InnerChannel.OperationTimeout = new TimeSpan(0, 10, 0);

				// Removing the handler before adding it keeps at most one subscription on this
				// client.
				RestInfectionClient.RegisterUserCompleted -= new EventHandler<RegisterUserCompletedEventArgs>(MenuRestInfectionClient_RegisterUserCompleted);
				RestInfectionClient.RegisterUserCompleted += new EventHandler<RegisterUserCompletedEventArgs>(MenuRestInfectionClient_RegisterUserCompleted);
			}
		}

		void MenuRestInfectionClient_RegisterUserCompleted(object sender, RegisterUserCompletedEventArgs e)
		{
			// An error, a cancellation or a missing result resets the response to null, so a stale
			// value never remains.
			if (e == null || e.Error != null || e.Cancelled || e.Result == null)
			{
				RegisterUserResponce = null;
				return;
			}
			RegisterUserResponce = e.Result;
		}
	}
}
