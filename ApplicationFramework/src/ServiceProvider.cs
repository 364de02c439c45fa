/*
 * Holds a static registry of application services keyed by name and shared across the process.
 * RegisterService rejects duplicate names and services that are not IDisposable, so Dispose can
 * release every entry at shutdown.
 */
using System;
using System.Collections;

namespace ApplicationFramework
{
	public class ServiceProvider
	{
		static private Hashtable m_Services;

		static ServiceProvider()
		{
			m_Services = new Hashtable();
		}

		static public void RegisterService(string name, object service)
		{
			if (m_Services.ContainsKey(name))
			{
				throw new ApplicationException("Service '"+name+"' already registered.");
			}
			if (!(service is IDisposable))
			{
				throw new ApplicationException("Service '"+name+"' must implement IDisposable.");
			}

			m_Services.Add(name, service);
		}

		static public void UnregisterService(object service)
		{
			if (!m_Services.ContainsValue(service))
			{
				throw new ApplicationException("Service already unregistered");
			}

			// The keys are copied first because removing from a Hashtable while enumerating its
			// Keys throws; every name bound to this same instance is removed.
			foreach(string t in new ArrayList(m_Services.Keys))
			{
				if (m_Services[t] == service)
				{
					m_Services.Remove(t);
				}
			}
		}

		static public object GetService(string name)
		{
			if (!m_Services.ContainsKey(name))
			{
				throw new ApplicationException("Service '"+name+"' not found");
			}
			return m_Services[name];
		}

		static public void Dispose()
		{
			foreach(IDisposable service in m_Services.Values)
			{
				service.Dispose();
			}
			// After this the table is null, so any later RegisterService, GetService or
			// UnregisterService call throws a NullReferenceException.
			m_Services = null;
		}

	}
}
