using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using ApplicationFramework;

namespace Rennodex.Skills
{
	/// <summary>
	/// Plug-in that provides the skill database and the skill pane.
	/// </summary>
	public class RennodexSkillsPlugIn : PlugIn, IDisposable
	{
		public RennodexSkillsPlugIn()
		{
		}

		public override string Name
		{
			get
			{
				return "RENNODEXSkills";
			}
		}

		/// <summary>
		/// Runs before Init: the factory and database must be ready before the view binds to
		/// SkillDatabase.SkillList.
		/// </summary>
		public override bool PreInit()
		{
			string sBaseDir=(string)((OptionService)ServiceProvider.GetService("OptionService")).GetOption("General.BaseCodePath");
			string sDataDir=(string)((OptionService)ServiceProvider.GetService("OptionService")).GetOption("General.BaseDataPath");

			// The factory must be initialised before Load, because reading the database creates
			// skills through SkillFactory.NewSkill.
			SkillFactory.Init(sBaseDir+@"\MetaInfo\Skills");
			SkillDatabase.Load(sDataDir);

			return true;
		}

		public override bool Init()
		{
			// get skilltreeview
			SkillTreeView view=new SkillTreeView();

			view.Text="Skills";
			view.Size=new Size(300,100);

			view.SkillList=SkillDatabase.SkillList;

			
			// The resource name must match the embedded icon's namespace-qualified name, or the
			// stream is null and the Icon constructor fails.
			Stream stream=typeof(SkillTreeView).Assembly.GetManifestResourceStream("Rennodex.Skills.Skills.ico");
			Icon icon=new Icon(stream);
			stream.Close();


			IWindowManager wm=(IWindowManager)ServiceProvider.GetService("WindowManager");	
			wm.AddTouchPane(DockSide.left,"Skills",200,view,icon,TouchControlWidth.Fixed);

			return true;
		}

		/// <summary>
		/// Can the plugin be closed right now?
		/// </summary>
		/// <returns>true if the plugin can be closed right now.</returns>
		public override bool CanClose()
		{
			return true;
		}

		/// <summary>
		/// Close the plugin: 
		/// - save the skill database
		/// </summary>
		/// <returns>true, if the plugin can be closed.</returns>
		public override bool Close()
		{
			// Writes only when the list or one of its skills is flagged as modified.
			SkillDatabase.Save();
			return true;
		}


		/// <summary>
		/// Open a file that is found in the current project directory.
		/// </summary>
		/// <param name="filename">Filename to open.</param>
		public override void OpenFile(string filename)
		{
		}

		/// <summary>
		/// Releases the plugin.
		/// </summary>
		public override void Dispose()
		{
		}


		public override void OnInitProject()
		{
		}
	}
}
