/*
 * Builds skill objects whose concrete class is named in an XML metainfo file. Init loads the named
 * assembly, finds that class and keeps two of its constructors in static fields. Both NewSkill
 * overloads only invoke those constructors, so Init has to run before SkillList.ReadDOM or the
 * list view's New menu creates skills.
 */
using System;
using System.Xml;
using System.Reflection;

namespace Rennodex.Skills
{
	/// <summary>
	/// Skill factory.
	/// Creates skills using metainfo:
	/// </summary>
	public class SkillFactory
	{
		public SkillFactory()
		{
		}

		private static ConstructorInfo g_StandardConstructor=null;
		private static ConstructorInfo g_SkillTypeConstructor=null;

		public static void Init(string metainfodir)
		{
         XmlDocument doc=new XmlDocument();
         doc.XmlResolver=null;
         // The root element's ASSEMBLY attribute names a file under the base code path, and its
         // NAMESPACE and CLASS attributes form the full type name.
         doc.Load(metainfodir+@"\SkillImplementor.xml");

         string BaseCodeDir=(string)((ApplicationFramework.OptionService)ApplicationFramework.ServiceProvider.GetService("OptionService")).GetOption("General.BaseCodePath");
         Assembly asm=Assembly.LoadFrom(BaseCodeDir+@"\"+doc.DocumentElement.GetAttribute("ASSEMBLY"));

         Type t=asm.GetType(doc.DocumentElement.GetAttribute("NAMESPACE")+"."+doc.DocumentElement.GetAttribute("CLASS"));
         // get the constructor for parameterless (default) object creation
         g_StandardConstructor=t.GetConstructor(new Type[0]);
         // GetConstructor returns null when the class has no constructor with that signature, and
         // the matching NewSkill then fails.
         g_SkillTypeConstructor=t.GetConstructor(new Type[]{typeof(SkillType)});
		}

		public static BaseSkill NewSkill()
		{
			return (BaseSkill)g_StandardConstructor.Invoke(new object[0]);
		}

		public static BaseSkill NewSkill(SkillType type)
		{
			return (BaseSkill)g_SkillTypeConstructor.Invoke(new object[]{type});
		}
	}
}
