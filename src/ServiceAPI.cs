/*
 * Passes endpoint, credential and binding settings to the base class and wraps channels the base
 * creates in typed ServiceClient objects.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Jalvavel.Agent.Distributor;

using Package = Jalvavel.Agent.Package;
using PRI = Jalvavel.Agent.VPublishRequestInstructions;

public class ServiceApi : ServiceApiBase
{
	public ServiceApi(ServiceEndpointSettings endpointSettings, ServiceCredentialSettings credentialSettings, ServiceBindingSettings bindingSettings) : base(endpointSettings, credentialSettings, bindingSettings)
	{
		return;
	}
	/// <summary>
	/// Each call opens a fresh channel through the base class's CreateChannel.
	/// </summary>
	public ServiceClient<T> CreateClient<T>() where T : class
	{
		return new ServiceClient<T>(CreateChannel<T>());
	}
}
