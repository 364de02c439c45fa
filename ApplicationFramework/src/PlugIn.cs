using System;
using System.Xml;

// ReSharper disable InconsistentNaming

namespace ApplicationFramework {
    /// <summary>
    /// Summary description for PlugIn.
    /// </summary>
    public abstract class PlugIn : IDisposable {
        /// <summary>
        /// Plug-ins are created through this parameterless constructor, so no setup work belongs
        /// here.
        /// </summary>
        public PlugIn() {}

        /// <summary>
        /// Returns the name of the plugin
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Initialzes plugIn, this it is called before the framework GUI is loaded
        /// </summary>
        public abstract bool PreInit();

        //Zwingend
        /// <summary>
        /// Initialzes plugIn, this it is called after the framework GUI is loaded
        /// </summary>
        public abstract bool Init();

        /// <summary>
        /// Initialzes plugIn, this it is called after a new Project is initialised
        /// </summary>
        public abstract void OnInitProject();

        /// <summary>
        /// Initialzes plugIn, this it is called before the framework GUI is loaded
        /// </summary>
        public virtual bool PostInit() {
            // Returns true by default, so a plug-in only overrides this when it can fail at this
            // stage.
            return true;
        }

        /// <summary>
        /// Is called when plugin is added to a project, or is to be saved.
        /// </summary>
        /// <param name="pielement"></param>
        public virtual void OnSaveProject( XmlElement pielement ) {}

        /// <summary>
        /// Is called when plugin is loaded from a project.
        /// </summary>
        /// <param name="pielement"></param>
        public virtual void OnLoadProject( XmlElement pielement ) {}

        /// <summary>
        /// Plugin is asked wether the application may be closed.
        /// </summary>
        /// <returns></returns>
        public abstract bool CanClose();

        /// <summary>
        /// Tells plugin the application will be terminated.
        /// </summary>
        /// <returns></returns>
        public abstract bool Close();

        /// <summary>
        /// Tells plugin toopen filename.
        /// </summary>
        /// <returns></returns>
        public abstract void OpenFile( string filename );

        /// <summary>
        /// Does nothing by default; a plug-in that holds resources overrides this.
        /// </summary>
        public virtual void Dispose() 
        {}
    } //class PlugIn
}
