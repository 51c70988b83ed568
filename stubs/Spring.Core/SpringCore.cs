// Stand-in for Spring.NET's Spring.Core, which no NuGet registry here serves. It holds only what
// the Config file Editor Tool calls and what its App.config names: a context read from the
// application's configuration that creates each named object once from its type name and sets
// its properties from "value" (a string) and "ref" (another object).
using System;
using System.Collections;
using System.Configuration;
using System.Reflection;
using System.Xml;
using Spring.Context;
using Spring.Objects.Factory;
using Spring.Objects.Factory.Config;

namespace Spring.Objects.Factory
{
	/// <summary>
	/// Hands out objects by name.
	/// </summary>
	public interface IObjectFactory
	{
		object GetObject(string name);
	}
}

namespace Spring.Objects.Factory.Config
{
	/// <summary>
	/// One object element of the objects section: the type to create and the properties to set.
	/// </summary>
	public class ObjectDefinition
	{
		private XmlElement element;

		public ObjectDefinition(XmlElement element)
		{
			this.element = element;
		}

		/// <summary>
		/// Creates the object and sets its properties; a "ref" is asked of the factory by name.
		/// </summary>
		public object createObject(IObjectFactory factory)
		{
			Type type = Type.GetType(element.GetAttribute("type"), true);
			object created = Activator.CreateInstance(type);
			foreach (XmlElement property in element.GetElementsByTagName("property"))
			{
				PropertyInfo info = type.GetProperty(property.GetAttribute("name"));
				object value;
				if (property.HasAttribute("ref"))
					value = factory.GetObject(property.GetAttribute("ref"));
				else
					value = Convert.ChangeType(property.GetAttribute("value"), info.PropertyType);
				info.SetValue(created, value, null);
			}
			return created;
		}
	}
}

namespace Spring.Context
{
	public interface IApplicationContext : IObjectFactory
	{
	}
}

namespace Spring.Context.Support
{
	/// <summary>
	/// The context that the "spring/context" section of the application's configuration defines.
	/// </summary>
	public class ContextRegistry
	{
		public static IApplicationContext GetContext()
		{
			return (IApplicationContext)ConfigurationManager.GetSection("spring/context");
		}
	}

	/// <summary>
	/// Reads the context section: its resource names the section that holds the objects, in the
	/// form config://group/section.
	/// </summary>
	public class ContextHandler : IConfigurationSectionHandler
	{
		public object Create(object parent, object configContext, XmlNode section)
		{
			XmlElement resource = (XmlElement)((XmlElement)section).GetElementsByTagName("resource")[0];
			string objectsSection = resource.GetAttribute("uri").Substring("config://".Length);
			return new ConfigApplicationContext((XmlElement)ConfigurationManager.GetSection(objectsSection));
		}
	}

	/// <summary>
	/// Hands the objects section on as it stands.
	/// </summary>
	public class DefaultSectionHandler : IConfigurationSectionHandler
	{
		public object Create(object parent, object configContext, XmlNode section)
		{
			return section;
		}
	}

	/// <summary>
	/// Creates each defined object the first time it is asked for, and returns that same object
	/// afterwards.
	/// </summary>
	public class ConfigApplicationContext : IApplicationContext
	{
		private Hashtable definitions = new Hashtable();
		private Hashtable objects = new Hashtable();

		public ConfigApplicationContext(XmlElement objectsSection)
		{
			foreach (XmlElement element in objectsSection.GetElementsByTagName("object"))
			{
				definitions[element.GetAttribute("name")] = new ObjectDefinition(element);
			}
		}

		public object GetObject(string name)
		{
			if (!objects.ContainsKey(name))
			{
				ObjectDefinition definition = (ObjectDefinition)definitions[name];
				if (definition == null)
					throw new ArgumentException("No object named '" + name + "' is defined in the Spring objects section.");
				objects[name] = definition.createObject(this);
			}
			return objects[name];
		}
	}
}
