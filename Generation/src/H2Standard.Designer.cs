namespace Generation
{
    /// <summary>
    /// A strongly-typed resource class for the standard images.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class H2Standard
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal H2Standard()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Generation.H2Standard", typeof(H2Standard).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap attribute
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("attribute", resourceCulture); }
        }

        internal static System.Drawing.Bitmap attributes
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("attributes", resourceCulture); }
        }

        internal static System.Drawing.Bitmap characteristic
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("characteristic", resourceCulture); }
        }

        internal static System.Drawing.Bitmap configparam
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("configparam", resourceCulture); }
        }

        internal static System.Drawing.Bitmap configparams
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("configparams", resourceCulture); }
        }

        internal static System.Drawing.Bitmap context
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("context", resourceCulture); }
        }

        internal static System.Drawing.Bitmap context_rule
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("context_rule", resourceCulture); }
        }

        internal static System.Drawing.Bitmap data
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("data", resourceCulture); }
        }

        internal static System.Drawing.Bitmap database
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("database", resourceCulture); }
        }

        internal static System.Drawing.Bitmap database_closed
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("database_closed", resourceCulture); }
        }

        internal static System.Drawing.Bitmap database_open
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("database_open", resourceCulture); }
        }

        internal static System.Drawing.Bitmap databases
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("databases", resourceCulture); }
        }

        internal static System.Drawing.Bitmap edgetype
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("edgetype", resourceCulture); }
        }

        internal static System.Drawing.Bitmap exclusion
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("exclusion", resourceCulture); }
        }

        internal static System.Drawing.Bitmap h2solution
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("h2solution", resourceCulture); }
        }

        internal static System.Drawing.Bitmap h2solution_closed
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("h2solution_closed", resourceCulture); }
        }

        internal static System.Drawing.Bitmap h2solution_open
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("h2solution_open", resourceCulture); }
        }

        internal static System.Drawing.Bitmap hierarchy_level
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("hierarchy_level", resourceCulture); }
        }

        internal static System.Drawing.Bitmap hierarchy_set
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("hierarchy_set", resourceCulture); }
        }

        internal static System.Drawing.Bitmap inclusion
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("inclusion", resourceCulture); }
        }

        internal static System.Drawing.Bitmap language
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("language", resourceCulture); }
        }

        internal static System.Drawing.Bitmap languages
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("languages", resourceCulture); }
        }

        internal static System.Drawing.Bitmap model
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("model", resourceCulture); }
        }

        internal static System.Drawing.Bitmap models
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("models", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ontology
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("ontology", resourceCulture); }
        }

        internal static System.Drawing.Bitmap otd
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("otd", resourceCulture); }
        }

        internal static System.Drawing.Bitmap perspective
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("perspective", resourceCulture); }
        }

        internal static System.Drawing.Bitmap refmodel
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("refmodel", resourceCulture); }
        }

        internal static System.Drawing.Bitmap user
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("user", resourceCulture); }
        }

        internal static System.Drawing.Bitmap users
        {
            get { return (System.Drawing.Bitmap) ResourceManager.GetObject("users", resourceCulture); }
        }
    }
}
