namespace PlugIns
{
	/// <summary>
	/// Encapsulates a version number.
	/// </summary>
	[System.Serializable]
	public class Version
	{
        #region Properties
		private byte _major;
		private byte _minor;
		private byte _revision;
		private byte _build;
		/// <summary>
		/// Number of components supported
		/// 0	=>	(invalid version)
		/// 1	=>	major
		/// 2	=>	major.minor
		/// 3	=>	major.minor.revision
		/// 4	=>	major.minor.revision.build
		/// </summary>
		private int _components;
        #endregion

		#region Public Methods
        /// <summary>
        /// Creates a new <c>Version</c> object.
        /// </summary>
		public Version()
		{
			_major = 0;
			_minor = 0;
			_revision = 0;
			_build = 0;
			_components = 0;
		}

        /// <summary>
        /// Creates a new <c>Version</c> object.
        /// </summary>
        /// <param name="version"><c>Version</c> object to copy from.</param>
        public Version(Version version)
        {
            _major = version._major;
            _minor = version._minor;
            _revision = version._revision;
            _build = version._build;
            _components = version._components;
        }

        /// <summary>
        /// Creates a new <c>Version</c> object.
        /// </summary>
        /// <param name="major">Major version.</param>
        /// <param name="minor">Minor version.</param>
        public Version(byte major, byte minor)
        {
            _major = major;
            _minor = minor;
            _revision = 0;
            _build = 0;
            _components = 2;
        }

        /// <summary>
        /// Creates a new <c>Version</c> object.
        /// </summary>
        /// <param name="major">Major version.</param>
        /// <param name="minor">Minor version.</param>
        /// <param name="revision">Revision version.</param>
        public Version(byte major, byte minor, byte revision)
        {
            _major = major;
            _minor = minor;
            _revision = revision;
            _build = 0;
            _components = 3;
        }

        /// <summary>
        /// Creates a new <c>Version</c> object.
        /// </summary>
        /// <param name="major">Major version.</param>
        /// <param name="minor">Minor version.</param>
        /// <param name="revision">Revision version.</param>
        /// <param name="build">Build version.</param>
        public Version(byte major, byte minor, byte revision, byte build)
        {
            _major = major;
            _minor = minor;
            _revision = revision;
            _build = build;
            _components = 4;
        }

        /// <summary>
        /// Create a new <c>Version</c> object.
        /// </summary>
        /// <param name="version">Version number in integer form.</param>
        public Version(int version)
        {
            FromInt(version);
        }

        /// <summary>
        /// Create a new <c>Version</c> object.
        /// </summary>
        /// <param name="version">Version number in string form.</param>
		public Version(string version)
		{
			FromString(version);
		}
		#endregion

        #region Managed Wrappers
        /// <summary>
        /// Gets or sets the major version.
        /// </summary>
        /// <value>
        /// The major version.
        /// </value>
		public byte Major
		{
			get { return _major; }
			// The setters only raise the count, never lower it. Setting Major on a 3-part version
			// keeps all 3 parts.
			set { _major = value; _components = System.Math.Max(_components, 1); }
		}

        /// <summary>
        /// Gets or sets the minor version.
        /// </summary>
        /// <value>
        /// The minor version.
        /// </value>
        public byte Minor
		{
			get { return _minor; }
			set { _minor = value; _components = System.Math.Max(_components, 2); }
		}

        /// <summary>
        /// Gets or sets the revision version.
        /// </summary>
        /// <value>
        /// The revision version.
        /// </value>
        public byte Revision
		{
			get { return _revision; }
			set { _revision = value; _components = System.Math.Max(_components, 3); }
		}

        /// <summary>
        /// Gets or sets the build version.
        /// </summary>
        /// <value>
        /// The build version.
        /// </value>
		public byte Build
		{
			get { return _build; }
			// Setting Build always makes the version 4-part, and lower parts that were never set
			// print as 0.
			set { _build = value; _components = 4; }
		}
		#endregion

		#region Version Methods
        /// <summary>
        /// Deletes the revision and build versions.
        /// </summary>
		public void DismissRevision()
		{
			_revision = 0;
			_build = 0;
            // Min keeps a 1-part version at 1 instead of widening it to 2.
            _components = System.Math.Min(_components, 2);
		}

        /// <summary>
        /// Deletes the build version.
        /// </summary>
		public void DismissBuild()
		{
			_build = 0;
            _components = System.Math.Min(_components, 3);
		}
        #endregion

        #region Serialization
        /// <summary>
        /// Assigns the components of a specified integer version to this <c>Version</c> object.
        /// </summary>
        /// <param name="version">Version number in integer form.</param>
        public void FromInt(int version)
        {
            // The mask keeps each byte in 0..255, so ToByte never overflows, even for negative
            // input where the shift copies the sign bit. For example, 0x01020304 gives 1.2.3.4.
            _major = System.Convert.ToByte((version >> 24) & 0xFF);
            _minor = System.Convert.ToByte((version >> 16) & 0xFF);
            _revision = System.Convert.ToByte((version >> 8) & 0xFF);
            _build = System.Convert.ToByte(version & 0xFF);
            // Integer form always carries all four parts, so ToString prints four numbers
            // afterwards.
            _components = 4;
        }

        /// <summary>
        /// Assigns the components of a specified string version to this <c>Version</c> object.
        /// </summary>
        /// <param name="version">Version string.</param>
        public void FromString(string version)
        {
            // Each group accepts only 0..255, so byte.Parse below cannot overflow. A part such as
            // 256 fails the match instead.
            string n = "(\\d|\\d\\d|[01]?\\d\\d|2[0-4]\\d|25[0-5])";
            string regex_string =
                "^"
                + n + "?(?:\\.|$)"
                + n + "?(?:\\.|$)"
                + n + "?(?:\\.|$)"
                + n + "?$";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(regex_string);
            System.Text.RegularExpressions.Match match = regex.Match(version);
            // Every group is optional and is followed by a dot or the end, so the empty string
            // matches and yields 0.0.
            // Anything else that fails the pattern throws.
            if (!match.Success)
                throw new System.ArgumentException();

            // _components is the index of the last non-empty group, but never less than 2. For
            // example, "7" gives "7.0", and "1.2.3" gives 3 components.
            _components = 2; // min. 2 components: major.minor
            byte[] components = new byte[4];
            for (int i = 1; i <= 4; ++i)
            {
                components[i - 1] = 0;
                if (match.Groups[i].Length != 0)
                {
                    components[i - 1] = byte.Parse(match.Groups[i].Value);
                    _components = System.Math.Max(_components, i);
                }
            }
            _major = components[0];
            _minor = components[1];
            _revision = components[2];
            _build = components[3];
        }

        /// <summary>
        /// Converts this version number into an integer.
        /// </summary>
        /// <returns>Version number in integer form.</returns>
        public int ToInt()
        {
            int value = 0;
            // A major of 128 or more sets the sign bit, so the result is negative. FromInt still
            // restores the same four bytes because of its masking.
            value |= (_major) << 24;
            value |= (_minor) << 16;
            value |= (_revision) << 8;
            value |= (_build);
            return value;
        }

        /// <summary>
        /// Converts this version to a string.
        /// Values are dot-delimited.
        /// </summary>
        /// <returns>Version number in string form.</returns>
		public override string ToString()
		{
			string result = "";
			// A version built with the default constructor prints as the empty string.
			if (_components == 0)
				return result;
			result += _major.ToString();
			if (_components == 1)
				return result;
			result += "." + _minor.ToString();
			if (_components == 2)
				return result;
			result += "." + _revision.ToString();
			if (_components == 3)
				return result;
			result += "." + _build.ToString();
			return result;
		}
        #endregion
	}
}
