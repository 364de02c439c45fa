/*
 * Maps item type names to parameterless constructors found by reflection, so that items can be
 * created from a name or from an XML element. Init must run before any NewItem call. It reads
 * every .xml descriptor in the given directory, loads the assembly the descriptor names from the
 * base code path option, and records that class's default constructor under the descriptor's NAME
 * attribute. NewItem(XmlElement) uses the element's name as the type name, and ItemList.ReadDOM
 * relies on this to rebuild saved items.
 */
using System;
using System.Windows;
using System.Xml;
using System.IO;
using System.Reflection;
using ApplicationFramework;

namespace Rennodex.Items
{
	public class ItemFactory
	{
		static System.Collections.Hashtable m_Descriptors=new System.Collections.Hashtable();

		private class ItemDescriptor
		{
			public string TypeName="unknown";
			public ConstructorInfo StandardConstructor=null;
			
			public Item NewItem()
			{
				return (Item)StandardConstructor.Invoke(new object[]{});
			}
		}

		public static void Init(string metainfodir)
		{
			string [] descriptors=Directory.GetFiles(metainfodir,"*.xml");
			
			foreach(string descr in descriptors)
			{
				XmlDocument doc=new XmlDocument();
				doc.XmlResolver=null;
				doc.Load(descr);

				ItemDescriptor descriptor=new ItemDescriptor();

				string basecodepath=(string)((OptionService)ServiceProvider.GetService("OptionService")).GetOption("General.BaseCodePath");

				Assembly asm=System.Reflection.Assembly.LoadFrom(basecodepath + @"\" +doc.DocumentElement.GetAttribute("ASSEMBLY"));
				Type type=asm.GetType(doc.DocumentElement.GetAttribute("NAMESPACE") + "." + doc.DocumentElement.GetAttribute("CLASS"));

				descriptor.TypeName=doc.DocumentElement.GetAttribute("NAME");
				descriptor.StandardConstructor=type.GetConstructor(new Type[]{});

				// A later descriptor with the same NAME replaces the earlier one.
				m_Descriptors[descriptor.TypeName]=descriptor;
			}
		}
		
		public static Item NewItem(string type)
		{
			ItemDescriptor desc=(ItemDescriptor)m_Descriptors[type];

			// An unregistered type name yields null rather than an exception.
			if(desc==null)
				return null;

			return desc.NewItem();
		}

		public static Item NewItem(XmlElement itemnode)
		{
			Item item=NewItem(itemnode.Name);
			
			if(item!=null)
				item.ReadDOM(itemnode);

			return item;
		}

		public static string [] AvailableItemTypes
		{
			get
			{
				string[] list=new string[m_Descriptors.Count];
				int i=0;
				foreach(string key in m_Descriptors.Keys)
				{
					list[i++]=key;
				}
				return list;
			}
		}
	}
}
