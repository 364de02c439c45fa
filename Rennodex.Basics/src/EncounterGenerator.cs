/*
 * Rolls random encounters from XML table files. TestForEncounter decides from environment and time
 * of day whether one happens. GenerateEncounter maps the environment to a starting table and a
 * lawful flag, then draws a weighted entry from each table in a queue, queues the subtables each
 * drawn entry names, and joins the results into one description. Every draw re-reads its table
 * file under the base data path, which the static constructor takes from the option service.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.Collections;

using ApplicationFramework;

namespace Rennodex.Basics
{
	/// <summary>
	/// Summary description for EncounterGenerator.
	/// </summary>
	public class EncounterGenerator
	{
		static string s_DataBasePath;

		// Reads the base data path from the options
  		static EncounterGenerator()
		{
			OptionService options;
	
			// Runs once, before the first use of any static member; RandomEntry builds every table
			// path from this value.
			options = (OptionService)ServiceProvider.GetService( "OptionService" );
			s_DataBasePath = (string)options.GetOption( "General.BaseDataPath" );
		}

		public static bool TestForEncounter( Environ env, bool day )
		{
			int chance;
			
			// Calculate the chance of an encounter
			chance = -1;
			// chance stays -1 for an environment neither switch lists, and then the method returns
			// false without rolling.
			if ( day )
			{
				switch( env )
				{
					case Environ.UrbanLawful :
						chance = 3600 * 2;
						break;
					
					case Environ.UrbanLawless :
						chance = 3600 * 2;
						break;
					
					case Environ.RuralLawful :
						chance = 42;
						break;
					
					case Environ.RuralLawless :
						chance = 42;
						break;
					
					case Environ.HighwayLawful :
						chance = 24;
						break;
					
					case Environ.HighwayLawless :
						chance = 24;
						break;
					
					case Environ.Wilderness :
						chance = 12;
						break;
					
					case Environ.River :
						chance = 18;
						break;
					
					case Environ.Sealanes :
						chance = 12;
						break;
					
					case Environ.OpenSea :
						chance = 6;
						break;
					
					case Environ.Underworld :
						chance = 1440;
						break;
					
					case Environ.Safe :
						chance = 1;
						break;
				}
			}
			else
			{
				switch( env )
				{
					case Environ.UrbanLawful :
						chance = 2880;
						break;
					
					case Environ.UrbanLawless :
						chance = 2880;
						break;
					
					case Environ.RuralLawful :
						// Integer division: 3600 / 300 is 12 and 3600 / 600 is 6.
						chance = 3600 / 300;
						break;
					
					case Environ.RuralLawless :
						chance = 3600 / 300;
						break;
					
					case Environ.HighwayLawful :
						chance = 3600 / 300;
						break;
					
					case Environ.HighwayLawless :
						chance = 3600 / 300;
						break;
					
					case Environ.Wilderness :
						chance = 3600 / 600;
						break;
					
					case Environ.River :
						chance = 3600 / 300;
						break;
					
					case Environ.Sealanes :
						chance = 3600 / 300;
						break;
					
					case Environ.OpenSea :
						chance = 3600 / 600;
						break;
					
					case Environ.Underworld :
						chance = 1440;
						break;
					
					case Environ.Safe :
						// 3600 / 28800 truncates to 0, so Safe at night compares the roll against
						// 0.
						chance = 3600 / 28800;
						break;
				}
			}

			// Check to see if an encounter will occur
			if ( chance < 0 )
			{
				return false;
			}
			else
			{
				// The result of Die.W( 1, 28800 ) is compared with chance, so a higher chance lets
				// more results pass.
				return ( Die.W( 1, 60 * 60 * 8 ) <= chance );
			}
		}
			

		/// <summary>
		/// The day flag comes from time.IsDaylight; an environment missing from the switch leaves
		/// the queue empty and yields an encounter with an empty description. Safe draws from the
		/// Urban table with lawless weights.
		/// </summary>
		public static Encounter GenerateEncounter( Environ env, RennodexTime time )
		{
			ArrayList tables;
			bool lawful;
			string desc;
			EncounterTableEntry entry;
		
			// Initialize an arraylist with the necessary tables for the env
			tables = new ArrayList();
			lawful = false;
			switch( env )
			{
				case Environ.UrbanLawful :
	     			lawful = true;
					tables.Add( "Urban" );
					break;
	
				case Environ.UrbanLawless :
	     			lawful = false;
					tables.Add( "Urban" );
					break;
	
				case Environ.RuralLawful :
	     			lawful = true;
					tables.Add( "Rural" );
					break;
	
				case Environ.RuralLawless :
	     			lawful = false;
					tables.Add( "Rural" );
					break;
	
				case Environ.HighwayLawful :
	     			lawful = true;
					tables.Add( "Highway" );
					break;
	
				case Environ.HighwayLawless :
	     			lawful = false;
					tables.Add( "Highway" );
					break;
	
				case Environ.Wilderness :
	     			lawful = false;
					tables.Add( "Wilderness" );
					break;
	
				case Environ.River :
	     			lawful = false;
					tables.Add( "River" );
					break;
	
				case Environ.Sealanes :
	     			lawful = false;
					tables.Add( "Sealane" );
					break;
	
				case Environ.OpenSea :
	     			lawful = false;
					tables.Add( "OpenSea" );
					break;
	
				case Environ.Underworld :
	     			lawful = false;
					tables.Add( "Underworld" );
					break;
	
				case Environ.Safe :
	     			lawful = false;
					tables.Add(  "Urban" );
					break;
			}
	
			// Add potential subtables from random entries
			desc = "";
			// tables is a first-in, first-out queue: draw from the head, append the subtables its
			// entry names, then remove the head. Example: Urban drawing an entry with subtables A
			// and B gives lines for Urban, A, B, then any subtables of A and B.
			while ( tables.Count > 0 )
			{
				entry = RandomEntry( (string)tables[ 0 ], time.IsDaylight, lawful );
				if ( desc.Length > 0 )
				{
					desc += "\n";
				}
				// Each drawn table adds one line "tabletext: description", separated by newlines.
				desc = desc + entry.TableText + ": " + entry.Description;
				// Add subtables readout and subtables as necessary
				if ( entry.SubTables != null )
				{
					for( int i = 0; i < entry.SubTables.Count; i++ )
					{
						tables.Add( entry.SubTables[ i ] );
					}
				}
				// Remove first entry
				tables.RemoveAt( 0 );
			}
	
			// Create the encounter
			return new Encounter( env, time, desc );
		}	

		/// <summary>
		/// One Encounter element of a table file: caption, description, four weights and the names
		/// of subtables it pulls in.
		/// </summary>
		class EncounterTableEntry
		{
			public string TableText;
			public string Description;
			/// <summary>
			/// Index 0 day lawful, 1 night lawful, 2 day lawless, 3 night lawless, as Chance reads
			/// them; all default to 0.
			/// </summary>
			public int [] Chances;
			public ArrayList SubTables;
	
			/// <summary>
			/// Expects rdr on an Encounter start tag and leaves it on the matching end tag or the
			/// empty element, so the caller's next Read moves past this entry; any other node
			/// throws.
			/// </summary>
			public EncounterTableEntry( string tabletext, XmlReader rdr )
			{
				if ( rdr.NodeType == XmlNodeType.Element && rdr.Name == "Encounter" )
				{
					string att;
	
					this.TableText = tabletext;
					this.Description = rdr.GetAttribute( "description" );
	
					// Set default chances, and read in element
					Chances = new int[ 4 ];
					if ( rdr.IsEmptyElement )
					{
						return;
					}
					rdr.Read();
					// Every Chance element inside is applied in document order on top of earlier
					// ones; Subtable names are collected in order.
					while ( !( rdr.NodeType == XmlNodeType.EndElement && rdr.Name == "Encounter" ) )
					{
						// Read in the chance for each element
						if ( rdr.NodeType == XmlNodeType.Element && rdr.Name == "Chance" )
						{
							// Stetting 'all' chances	
							att = rdr.GetAttribute( "value" );
							// Attributes apply in this order, each overwriting the slots it
							// covers: value all four, day or night two, lawful or lawless two,
							// then the combined names one each. Example: value=10 night=4
							// lawless=1 gives [10, 4, 1, 1]. A non-numeric value makes Int32.Parse
							// throw.
							if ( att != null && att != string.Empty )
							{
								Chances[ 2 ] = Chances[ 0 ] = Int32.Parse( att );
								Chances[ 3 ] = Chances[ 1 ] = Int32.Parse( att );
							}
							
							// Setting day and night specific chances
							att = rdr.GetAttribute( "day" );
							if ( att != null && att != string.Empty )
							{
								Chances[ 2 ] = Chances[ 0 ] = Int32.Parse( att );
							}
							
							att = rdr.GetAttribute( "night" );
							if ( att != null && att != string.Empty )
							{
								Chances[ 3 ] = Chances[ 1 ] = Int32.Parse( att );
							}
							
							// Setting lawful and lawless specific chances overriding all chances
							att = rdr.GetAttribute( "lawful" );
							if ( att != null && att != string.Empty )
							{
								Chances[ 1 ] = Chances[ 0 ] = Int32.Parse( att );
							}
							
							att = rdr.GetAttribute( "lawless" );
							if ( att != null && att != string.Empty )
							{
								Chances[ 2 ] = Chances[ 3 ] = Int32.Parse( att );
							}

							
							// Setting specific chances overriding all chances
							att = rdr.GetAttribute( "daylawless" );
							if ( att != null && att != string.Empty )
							{
								Chances[ 2 ] = Int32.Parse( att );
							}
						
							att = rdr.GetAttribute( "nightlawless" );
							if ( att != null && att != string.Empty )
							{
								Chances[ 3 ] = Int32.Parse( att );
							}
						
							att = rdr.GetAttribute( "daylawful" );
							if ( att != null && att != string.Empty )
							{
								Chances[ 0 ] = Int32.Parse( att );
							}
						
							att = rdr.GetAttribute( "nightlawful" );
							if ( att != null && att != string.Empty )
							{
								Chances[ 1 ] = Int32.Parse( att );
							}
						}

						if ( rdr.NodeType == XmlNodeType.Element && rdr.Name == "Subtable" )
						{
							if ( SubTables == null )
							{
								SubTables = new ArrayList();
							}
							SubTables.Add( rdr.GetAttribute( "name" ) );
						}
						
						rdr.Read();
					}
				}
				else
				{
					throw new Exception( "unknown XmlElementType: " + rdr.Name + " (Encounter expected)" );
				}
			}

			public int Chance( bool day, bool lawful )
			{
				if ( day )
				{
					if ( lawful )
					{
						return Chances[ 0 ];
					}
					else
					{
						return Chances[ 2 ];
					}
				}
				else
				{
					if ( lawful )
					{
						return Chances[ 1 ];
					}
					else
					{
						return Chances[ 3 ];
					}
				}
			}
		}

		/// <summary>
		/// Reads the whole table file on each call and draws one entry weighted by its chance for
		/// the given day and lawful flags.
		/// </summary>
		private static EncounterTableEntry RandomEntry( string tablename, bool day, bool lawful )
		{
			string tablefile;
			ArrayList list;
			int totalchance;
			int currentchance;
			int roll;
			XmlTextReader reader;
			string tableText;

			Trace.WriteLine( "Loading Encountertable: \"" + tablename + "\"" );
			
			tablefile = String.Format( @"{0}\EncounterData\{1}.xml", s_DataBasePath, tablename );
	
			list = new ArrayList( 50 );
	
			reader = new XmlTextReader( tablefile );
			// With no resolver, external DTDs or entities named in the file are not fetched.
			reader.XmlResolver = null;
			reader.WhitespaceHandling = WhitespaceHandling.None;
			while ( reader.Read() )
			{
				if ( reader.NodeType == XmlNodeType.Element && reader.Name == "EncounterTable" )
				{			
					tableText = reader.GetAttribute( "tabletext" );
					// This inner loop reads to the end of the document, so every Encounter after
					// the first EncounterTable start tag gets that table's tabletext.
					while ( reader.Read() )
					{
						if ( reader.NodeType == XmlNodeType.Element && reader.Name == "Encounter" )
						{
							list.Add( new EncounterTableEntry( tableText, reader ) );
						}
					}
				}
			}
			reader.Close();
			
			if ( list.Count == 0 )
			{
				throw new Exception( "empty encountertable: " + tablefile );
			}
			
			totalchance = 0;
			foreach( EncounterTableEntry iEntry in list )
			{
				totalchance += iEntry.Chance( day, lawful );
			}
			currentchance = 0;
			roll = Die.W( totalchance ) - 1;
			// Returns the first entry whose running total exceeds roll. Example: weights 3, 0, 5
			// give totals 3, 3, 8; roll 0 to 2 picks the first, 3 to 7 the third, and the
			// zero-weight entry is never picked.
			for ( int i = 0 ; i < list.Count ; i++ )
			{
				currentchance += ( ( EncounterTableEntry )list[ i ] ).Chance( day, lawful );
				if ( roll < currentchance )
				{
					return ( (EncounterTableEntry)list[ i ] );
				}
			}
			
			// Reached when roll is not below the full total, for instance when every weight is 0.
			return null;
		}

	} // class EncounterGenerator
} // namespace Rennodex.Basics
