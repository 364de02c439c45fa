/*
 * Generates, compiles and instantiates a character class at run time. Initialize reads each XML
 * description in a folder. PrepareSource folds its SUBSET entries into shared lists of references,
 * namespaces, interfaces, implementor types and field names. BuildSource turns those lists into C#
 * source, and CreateAssembly writes and compiles it, after which InitConstructors stores the new
 * class's parameterless constructor. CreateCharacter depends on that stored constructor, so
 * Initialize must have succeeded first, and PrepareSource and CreateAssembly read the base path
 * that Initialize sets.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;

namespace Rennodex.CharacterBase
{
	public class CharacterFactory
	{
		/// <summary>
		/// Set only by InitConstructors after a successful build and null until then, so
		/// CreateCharacter cannot work before Initialize has compiled the class.
		/// </summary>
		static System.Reflection.ConstructorInfo g_StandardConstructor = null;

		/// <summary>
		/// Folder passed to Initialize; PrepareSource loads implementor assemblies from it and
		/// CreateAssembly writes the .cs, .dll and error file there.
		/// </summary>
		static string		g_BaseCodePath = null;

		public static BaseCharacter CreateCharacter()
		{
			// Invokes the generated public parameterless constructor, which only calls base().
			// Init is called afterwards because the generated Init is what creates each section
			// field and fills m_CS.
			BaseCharacter c = (BaseCharacter) g_StandardConstructor.Invoke( new object[] {} );
			c.Init();
			return( c );
		}

		public static BaseCharacter LoadCharacter( string path )
		{
			return RennodexCharacterBasePlugIn.LoadCharacterFromFile( path );
		}

		/// <summary>
		/// Reads every *.xml description in codepath\subdir and collects references, namespaces,
		/// interfaces and implementor classes from all of them. It then generates one class and
		/// compiles it into codepath\Rennodex.Character.dll. If compilation fails, only a trace line is
		/// written, and the constructor stays unset.
		/// </summary>
		public static void Initialize( string codepath, string subdir )
		{
			// Default class name, kept only when the folder holds no XML file, because
			// ReadMetaInfo overwrites it once per file.
			string							ClassName				=	"Character";
			System.Collections.Specialized.StringCollection		References				= new System.Collections.Specialized.StringCollection();
			System.Collections.Specialized.StringCollection		Namespaces				= new System.Collections.Specialized.StringCollection();
			System.Collections.Specialized.StringCollection		InterfaceNames			= new System.Collections.Specialized.StringCollection();
			ArrayList													Interfaces				= new ArrayList();
			// FieldTypes, FieldNames, InterfaceNames and Interfaces each grow by one entry per
			// SUBSET, so index j refers to the same section in all four; BuildSource relies on
			// this alignment.
			System.Collections.Specialized.StringCollection		FieldTypes				= new System.Collections.Specialized.StringCollection();
			System.Collections.Specialized.StringCollection		FieldNames				= new System.Collections.Specialized.StringCollection();
			 System.Xml.XmlNodeList								subclassnodes;

			// These base entries come first in the generated using list and reference list;
			// PrepareSource only appends entries not already present.
			Namespaces.Add( "System" );
			Namespaces.Add( "System.Xml" );
			Namespaces.Add( "System.Runtime.Serialization" );
			Namespaces.Add( "Rennodex.CharacterBase" );


			References.Add( "System.dll" );
			References.Add( "System.Xml.dll" );
			References.Add( "Rennodex.ApplicationFramework.dll" );
			References.Add( "Rennodex.Basics.dll" );
			References.Add( "Rennodex.CharacterBase.dll" );

			g_BaseCodePath = codepath;

			string[] filelist = System.IO.Directory.GetFiles( codepath + "\\" + subdir, "*.xml" );
			foreach( string s in filelist )
			{
				// Each file overwrites ClassName, so with several files the NAME of the last file
				// listed by GetFiles names the class, while the SUBSET entries of all files are
				// merged.
				subclassnodes = ReadMetaInfo( s, out ClassName );
				PrepareSource( subclassnodes, ref References, ref Namespaces, ref InterfaceNames, ref Interfaces, ref FieldTypes, ref FieldNames );
			}
			
			string sSource = BuildSource( 	ClassName,
														ref References, 
														ref Namespaces, 
														ref InterfaceNames,
														ref Interfaces,
														ref FieldTypes, 
														ref FieldNames );
	
			// Null here means the compiler reported errors, which CreateAssembly has written to
			// Rennodex.Character.Errors.txt.
			System.Reflection.Assembly ass = CreateAssembly( References, sSource );

			if( ass != null )
			{
				System.Diagnostics.Trace.WriteLine( "Building Character class succeeded." );
				// The full type name must match the namespace that BuildSource writes into the
				// source: "Rennodex.CharacterBase." plus the class name.
				InitConstructors( ass, "Rennodex.CharacterBase." + ClassName );
			}
			else
				System.Diagnostics.Trace.WriteLine( "Building Character class failed." );
		}

		static void InitConstructors( System.Reflection.Assembly ass, string classname )
		{
			// If the name is not found, GetType returns null and the stored constructor is left as
			// it was.
			Type t = ass.GetType( classname );
			if( t != null )
			{
				// An empty Type array selects the public parameterless constructor that
				// CreateConstructor emits.
				g_StandardConstructor = t.GetConstructor( new Type[] {} );
			}
		}

		/// <summary>
		/// Writes the source to Rennodex.Character.cs and compiles that file to Rennodex.Character.dll,
		/// both in the base code path. On success it deletes any old Rennodex.Character.Errors.txt. On
		/// failure it writes every compiler error there and returns null.
		/// </summary>
		static System.Reflection.Assembly CreateAssembly( System.Collections.Specialized.StringCollection references,
																	 string src )
		{
			bool							GenerateExecutable		= false;

			Microsoft.CSharp.CSharpCodeProvider provider			= new Microsoft.CSharp.CSharpCodeProvider();
			
			//	Characterdaten in File und dann Assembly erstellen
			
			System.IO.StreamWriter sw = new System.IO.StreamWriter( g_BaseCodePath + "\\Rennodex.Character.cs" );
			// The source goes to disk first because the compiler below reads it back from this
			// file, not from the string.
			sw.Write( src );
			sw.Close();
			
			System.CodeDom.Compiler.ICodeCompiler c = provider.CreateCompiler();

			// CompilerParameters takes a string array, so the collection is copied into one of
			// equal size.
			string []	assemblyrefs = new string[ references.Count ];
			references.CopyTo( assemblyrefs, 0 );

			System.Diagnostics.Trace.WriteLine( "BaseDirectory: " + AppDomain.CurrentDomain.BaseDirectory );
			System.Diagnostics.Trace.WriteLine( "DynamicDirectory: " + AppDomain.CurrentDomain.DynamicDirectory );
			System.Diagnostics.Trace.WriteLine( "RelativeSearchPath: " + AppDomain.CurrentDomain.RelativeSearchPath );

			AppDomain.CurrentDomain.AppendPrivatePath( AppDomain.CurrentDomain.BaseDirectory );

			System.CodeDom.Compiler.CompilerParameters options = 
				new System.CodeDom.Compiler.CompilerParameters( 
					assemblyrefs,
					g_BaseCodePath + "\\Rennodex.Character.dll", 
					GenerateExecutable );
			// The references are bare file names: they are looked up in the program's folder, not
			// in the folder the program was started from.
			options.CompilerOptions = "-lib:\"" + g_BaseCodePath + "\"";

			System.CodeDom.Compiler.CompilerResults result = c.CompileAssemblyFromFile( options, g_BaseCodePath + "\\Rennodex.Character.cs" );
			
			if( !result.Errors.HasErrors	)
			{
				// A successful build removes the error file of an earlier failed build so it is
				// not mistaken for current output.
				if( System.IO.File.Exists( g_BaseCodePath + "\\Rennodex.Character.Errors.txt" ) )
					System.IO.File.Delete( g_BaseCodePath + "\\Rennodex.Character.Errors.txt" );

				return( result.CompiledAssembly );
			}
			else
			{
				// The file is overwritten rather than appended, so it holds only this build's
				// compiler messages.
				System.IO.StreamWriter errstream = new System.IO.StreamWriter( g_BaseCodePath + "\\Rennodex.Character.Errors.txt" );
				foreach( System.CodeDom.Compiler.CompilerError err in result.Errors )
					errstream.WriteLine( err.ToString() );
				errstream.Close();

				return( null );
			}
		}

		/// <summary>
		/// Each SUBSET adds its ASSEMBLY attribute and optional REFERENCES and NAMESPACES entries,
		/// deduplicated. It also adds one interface name, one interface type, one implementor type
		/// and one field name, with no duplicate check, so the four lists stay aligned by index.
		/// </summary>
		static private void PrepareSource( System.Xml.XmlNodeList subclassnodes,
													  ref System.Collections.Specialized.StringCollection	references, 
													  ref System.Collections.Specialized.StringCollection	namespaces, 
													  ref System.Collections.Specialized.StringCollection	interfacenames,
													  ref System.Collections.ArrayList							interfaces,
													  ref System.Collections.Specialized.StringCollection	subclasses,
													  ref System.Collections.Specialized.StringCollection	fieldnames )
		{
			System.Reflection.Assembly ai;
			foreach( XmlElement el in subclassnodes )
			{
				string	assembly = el.GetAttribute( "ASSEMBLY" );
				if( !references.Contains( assembly ) )
					references.Add( assembly );

				// The assembly is loaded only to resolve the interface type by reflection;
				// BuildSource later reads that type's properties and methods.
				ai = System.Reflection.Assembly.LoadFile( g_BaseCodePath + "\\" + assembly );

				XmlElement refs = (XmlElement) el.SelectSingleNode( "REFERENCES" );
				if( refs != null )
				{
					XmlNodeList referencenodes = refs.SelectNodes( "ASSEMBLY" );
					foreach( XmlElement n in referencenodes )
					{
						string	s = n.InnerText;
						if( !references.Contains( s ) )
							references.Add( s );
					}
				}

				XmlElement ns = (XmlElement) el.SelectSingleNode( "NAMESPACES" );
				if( ns != null )
				{
					XmlNodeList referencenodes = ns.SelectNodes( "NAMESPACE" );
					foreach( XmlElement n in referencenodes )
					{
						string	s = n.InnerText;
						if( !namespaces.Contains( s ) )
							namespaces.Add( s );
					}
				}

				// The NAMESPACE attributes of INTERFACE and IMPLEMENTOR become using directives,
				// so the short NAME values can stand alone in the generated source.
				XmlElement ifelement = (XmlElement) el.SelectSingleNode( "INTERFACE" );
				string ifns = ifelement.GetAttribute( "NAMESPACE" );
				if( !namespaces.Contains( ifns ) )
					namespaces.Add( ifns );
				string iface = ifelement.GetAttribute( "NAME" );
				interfacenames.Add( iface );
				// The lookup uses the full name NAMESPACE.NAME. For example, namespace
				// "Rennodex.Skills" with interface "ISkills" is looked up as "Rennodex.Skills.ISkills".
				interfaces.Add( ai.GetType( ifns + "." + iface ) );

				XmlElement impelement = (XmlElement) el.SelectSingleNode( "IMPLEMENTOR" );
				string impns = impelement.GetAttribute( "NAMESPACE" );
				if( !namespaces.Contains( impns ) )
					namespaces.Add( impns );
				string impclass = impelement.GetAttribute( "NAME" );
				subclasses.Add( impclass );
				// For example, implementor "SkillSection" yields a field m_SkillSection of type
				// SkillSection.
				fieldnames.Add( "m_" + impclass );
			}
		}

		/// <summary>
		/// Emits, in order: usings, the [Serializable] class header, one field per section,
		/// constructor, Init, Write, Read, a region per interface, serialization members and Clone.
		/// The parent class is BaseCharacter, with ISerializable plus every interface name.
		/// </summary>
		public static string BuildSource( 	string classname,
													ref System.Collections.Specialized.StringCollection	references, 
													ref System.Collections.Specialized.StringCollection	namespaces, 
													ref System.Collections.Specialized.StringCollection	interfacenames,
													ref System.Collections.ArrayList												interfaces,
													ref System.Collections.Specialized.StringCollection	subclasses,
													ref System.Collections.Specialized.StringCollection	fieldnames )
		{
						
			//	Charakterdaten sammeln und zusammensetzen
			System.Text.StringBuilder sb = new System.Text.StringBuilder( 5000 );
			System.Text.StringBuilder sbNamespaces = new System.Text.StringBuilder( 2000 );
			System.Text.StringBuilder sbInterfaces = new System.Text.StringBuilder( 2000 );
			System.Text.StringBuilder sbFields = new System.Text.StringBuilder( 2000 );

			//	Namespaces 
			foreach( string nsname in namespaces )
				sbNamespaces.AppendFormat( "using {0};\n", nsname );

			//	Interfacenamen
			for( int i = 0; i < (interfacenames.Count-1); i++ )
				sbInterfaces.AppendFormat( "{0}, ", interfacenames[ i ] );
			// Names are joined without a trailing separator, e.g. ISkills and IStats give
			// "ISkills, IStats"; with none, the header below leaves out the interface part.
			if( interfacenames.Count > 0 )
				sbInterfaces.AppendFormat( "{0}",  interfacenames[ interfacenames.Count-1 ] );
			
			//	Felder
			for( int i = 0; i < subclasses.Count; i++ )
				sbFields.AppendFormat( "\t\tprivate {0}\t{1} = null;\n",	subclasses[ i ], fieldnames[ i ]  );

			sb.Append( sbNamespaces );
			sb.Append( "\n");
			
			sb.Append( "namespace Rennodex.CharacterBase\n");
			sb.Append( "{\n" );
			
			sb.Append( "\t[Serializable]\n" );
			if( interfacenames.Count > 0 )
				sb.AppendFormat( "\tpublic class {0} : BaseCharacter, ISerializable, {1}\n\t{{\n", classname, sbInterfaces );
			else
				sb.AppendFormat( "\tpublic class {0} : BaseCharacter, ISerializable\n\t{{\n", classname );
			sb.Append( sbFields + "\n" ); 
			
			sb.Append( CreateConstructor( classname ) );
			sb.Append( CreateInit( fieldnames, subclasses ) );
			sb.Append( CreateWrite( fieldnames ) );
			sb.Append( CreateRead( fieldnames ) );

			//	Interfacemethoden aufrufen
			System.Type interf;
			for( int j = 0; j < subclasses.Count; j++ )
			{
				sb.Append( "\t//#########################################################################################\n" );
				sb.AppendFormat( "\t#region {0}\n", interfaces[ j ] );

				// Reflection on this Type covers the properties and methods declared on the
				// interface itself.
				interf = (Type) interfaces[ j ];

				System.Reflection.PropertyInfo[] intfProps = interf.GetProperties();
				System.Reflection.MethodInfo[] intfMethod = interf.GetMethods();
					
				string funcgetcode, funcsetcode;

				//	Properties anlegen
				foreach( System.Reflection.PropertyInfo pi in intfProps )
				{
					funcgetcode = "";
					funcsetcode = "";

					// Each property becomes an explicit interface implementation forwarding to the
					// section field. For example, read-only int Level on ISkills with
					// m_SkillSection gives "System.Int32 ISkills.Level { get{ return
					// m_SkillSection.Level; } }".
					if( pi.CanRead )
						funcgetcode = string.Format( "\t\tget{{ return {0}.{1}; }}\n",fieldnames[ j ], pi.Name );
					if( pi.CanWrite )
						funcsetcode = string.Format( "\t\tset{{ {0}.{1} = value; }}\n", fieldnames[ j ], pi.Name );

					sb.AppendFormat( "\t{0} {1}.{2}\n\t{{\n{3}{4}\t}}\n\n ",
						pi.PropertyType.ToString(),
						interfacenames[ j ], pi.Name, funcgetcode, funcsetcode );
				}

				//	Methoden anlegen
				foreach( System.Reflection.MethodInfo mi in intfMethod )
				{
					// Property accessors also appear as get_ and set_ methods; they are skipped
					// because the loop above already emitted them as properties.
					if( !mi.Name.StartsWith( "get_" ) && !mi.Name.StartsWith( "set_" ) )
					{
						System.Text.StringBuilder sbParamInfo = new System.Text.StringBuilder( 500 );
						System.Text.StringBuilder sbParams = new System.Text.StringBuilder( 500 );

						System.Reflection.ParameterInfo[] pia = mi.GetParameters();
						// Declaration and argument lists are built in step: (int a, string b)
						// gives " System.Int32 a, System.String b " and " a, b ". With no
						// parameters both stay empty.
						if( pia.Length > 0 )
						{
							sbParamInfo.Append( " " );
							sbParams.Append( " " );
							for( int i = 0; i < (pia.Length-1); i++ )
							{
								sbParamInfo.AppendFormat( "{0} {1}, ", pia[ i ].ParameterType.ToString(), pia[ i ].Name );
								sbParams.AppendFormat( "{0}, ", pia[ i ].Name );
							}
							sbParamInfo.AppendFormat( "{0} {1} ", pia[ pia.Length-1 ].ParameterType.ToString(), pia[ pia.Length-1 ].Name );
							sbParams.AppendFormat( "{0} ", pia[ pia.Length-1 ].Name );
						}

						string mtype = null;
						// Void methods only forward the call; other methods return the section's
						// result, typed by ReturnType.ToString's full name.
						if( mi.ReturnType == typeof( void ))
						{
							sb.AppendFormat( "\t{0} {1}.{2}({3})\n\t{{\n\t\t{4}.{2}({5});\n\t}}\n\n ",
								"void",
								interfacenames[ j ], 
								mi.Name, 
								sbParamInfo,
								fieldnames[ j ], 
								sbParams );
						}
						else
						{		
							mtype = mi.ReturnType.ToString();
							sb.AppendFormat( "\t{0} {1}.{2}({3})\n\t{{\n\t\treturn {4}.{2}({5});\n\t}}\n\n ",
								mtype,  
								interfacenames[ j ], 
								mi.Name, 
								sbParamInfo,
								fieldnames[ j ], 
								sbParams );
						}
					}
				}
				sb.AppendFormat( "\t#endregion\n\n" );
			} // for

			//	Serialisierung 
			sb.Append( "\t//#########################################################################################\n" );
			sb.Append( "\t#region ISerializable\n" );
			// The deserialization constructor runs Init first so every section exists, then parses
			// the XML string stored under the HMGoldCharacter key and passes that element to Read.
			sb.AppendFormat( "\tprotected {0}( SerializationInfo info, StreamingContext c ) : base( info, c )\n\t{{\n", classname );
			sb.Append( "\t\tInit();\n" );
			sb.Append( "\t\tXmlDocument doc = new XmlDocument();\n" );
			sb.Append( "\t\tdoc.LoadXml( info.GetString( \"HMGoldCharacter\" ) );\n" );
			sb.Append( "\t\tXmlElement e = (XmlElement)doc.SelectSingleNode( \"HMGoldCharacter\" );\n" );
			sb.Append( "\t\tif( e != null )\n" );
			sb.Append( "\t\t\tRead( e );\n" );
			sb.Append( "\t}\n\n");
			// Write fills an HMGoldCharacter element, whose XML text is stored under the same key
			// the constructor reads.
			sb.Append( "\tvoid ISerializable.GetObjectData( SerializationInfo info, StreamingContext c )\n\t{\n" );
			sb.Append( "\t\tbase.GetObjectData( info, c );\n" );
			sb.Append( "\t\tXmlDocument doc = new XmlDocument();\n" );
			sb.Append( "\t\tXmlElement e = doc.CreateElement( \"HMGoldCharacter\" );\n" );
			sb.Append( "\t\tWrite( e );\n" );
			sb.Append( "\t\tdoc.AppendChild( e );\n" );
			sb.Append( "\t\tinfo.AddValue( \"HMGoldCharacter\", doc.InnerXml );\n\t}\n" );
			sb.Append( "\t#endregion\n\n" );
			// After base.Clone, each section in m_CS is copied into the clone's matching section
			// with CopyFrom.
			sb.Append( "\t\tpublic override object Clone()\n\t{\n" );
			sb.AppendFormat( "\t\t\t{0} hmgc = ({0})base.Clone();\n", classname );
			sb.Append( "\t\t\tfor( int i=0; i<m_CS.Length; i++ )\n" );
			sb.Append( "\t\t\t\thmgc.m_CS[i].CopyFrom( m_CS[i] );\n" );
			sb.Append( "\t\t\treturn( hmgc );\n" );
			sb.Append( "\t\t}\n\n" );
			sb.Append( "\t}\n" ); // Klasse
			sb.Append( "}\n"); // Namespace

			return( sb.ToString() );
		}

		/// <summary>
		/// Returns the SUBSET children of the CLASS root element and reports that root's NAME
		/// attribute through classname.
		/// </summary>
		public static XmlNodeList ReadMetaInfo( string path, out string classname )
		{
			XmlDocument	doc = new XmlDocument();
			// With no resolver, external DTDs and entities named in the file are not fetched.
			doc.XmlResolver = null;

			try
			{
				// SystemException-derived load failures, such as XmlException or IOException, are
				// caught and ignored, leaving the document empty.
				doc.Load( path ); 
			}
			catch( System.SystemException )
			{
			}

			XmlElement root = (XmlElement) doc.SelectSingleNode( "CLASS" );
			classname = root.GetAttribute( "NAME" );

			return( root.SelectNodes( "SUBSET" ) );
		}

		static string CreateConstructor( string classname )
		{
			return( string.Format( "\t\tpublic {0}() : base(){{}}\n\n", classname ) );
		}

		static string CreateInit( System.Collections.Specialized.StringCollection fieldnames, 
										  System.Collections.Specialized.StringCollection fieldtypes )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder( 2000 );

			//	Init
			sb.Append( "\t\tpublic override void Init()\n\t\t{\n" );
			// m_CS is sized to the section count, and base.Init runs before the sections are
			// created. Section i is then given this character and stored at m_CS[i], so two
			// sections fill m_CS[0] and m_CS[1].
			sb.AppendFormat( "\t\t\tm_CS = new ICharacterSection[{0}];\n\n", fieldnames.Count );
			sb.Append( "\t\t\tbase.Init();\n" );
			for( int i = 0; i < fieldnames.Count; i++ )
			{
				sb.AppendFormat( "\t\t\t{0} = new {1}();\n", fieldnames[ i ], fieldtypes[ i ] );
				sb.AppendFormat( "\t\t\t{0}.Init(this);\n", fieldnames[ i ] );
				sb.AppendFormat( "\t\t\tm_CS[{0}] = {1};\n", i.ToString(), fieldnames[ i ] );
			}
			sb.Append( "\t\t}\n\n" );

			return( sb.ToString() );
		}

		static string CreateRead( System.Collections.Specialized.StringCollection fieldnames )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder( 2000 );

			//	Read
			sb.Append( "\t\tpublic override void Read( XmlElement charnode )\n\t\t{\n" );
			// The generated Read only calls the base implementation and clears IsModified;
			// CreateWrite emits the same pattern for Write.
			sb.Append( "\t\t\tbase.Read( charnode );\n" );
			sb.Append( "\t\t\tIsModified = false;\n" );
			sb.Append( "\t\t}\n\n" );

			return( sb.ToString() );
		}

		static string CreateWrite( System.Collections.Specialized.StringCollection fieldnames )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder( 2000 );

			//	Write
			sb.Append( "\t\tpublic override void Write( XmlElement charnode )\n\t\t{\n" );
			sb.Append( "\t\t\tbase.Write( charnode );\n" );
			sb.Append( "\t\t\tIsModified = false;\n" );
			sb.Append( "\t\t}\n\n" );

			return( sb.ToString() );
		}
	}
}
