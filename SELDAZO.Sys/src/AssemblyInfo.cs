using System;
using System.Reflection;
using System.CodeDom;
using System.ComponentModel;

namespace SELDAZO.Sys
{
    public class AssemblyInfo
    {
		Assembly assm;

		/// <summary>
		/// AssemblyInfo from the main Assembly.
		/// </summary>
		public AssemblyInfo()
		{
			this.assm = System.Reflection.Assembly.GetEntryAssembly();
		}

        /// <param name="assm">selectable Assembly</param>
		public AssemblyInfo(Assembly assm)
		{
			if (!object.Equals(assm, null))
			{
				this.assm = assm;
			}
			else this.assm = System.Reflection.Assembly.GetExecutingAssembly();
		}

		public string Title
		{
			get 
			{
				if (!object.Equals(assm, null))
				{
					object[] attributes = assm.GetCustomAttributes(typeof( AssemblyTitleAttribute ), false);
					if( attributes.Length > 0 )
					{
						AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
						if( titleAttribute.Title != "" )
						{
							return titleAttribute.Title;
						}
					}
					return System.IO.Path.GetFileNameWithoutExtension( assm.CodeBase );
				}
				return string.Empty;
			}
		}

		public string Version
		{
			get 
			{
				if (!object.Equals(assm, null))
				{
					return assm.GetName().Version.ToString();
				}
				return string.Empty;
			}
		}

		public int VersionMinor
		{
			get 
			{
				if (!object.Equals(assm, null))
				{
					return assm.GetName().Version.Minor;
				}
				return 0;
			}
		}

		public int VersionMajor
		{
			get 
			{
				if (!object.Equals(assm, null))
				{
					return assm.GetName().Version.Major;
				}
				return 0;
			}
		}

		public string Description
		{
			get 
			{
				if (!object.Equals(assm, null))
				{
					object[] attributes = assm.GetCustomAttributes( typeof( AssemblyDescriptionAttribute ), false );
					if( attributes.Length == 0 )
					{
						return "";
					}
					return ((AssemblyDescriptionAttribute)attributes[0]).Description;
				}
				return string.Empty;
			}
		}

		public string Product
		{
			get 
			{
				if (!object.Equals(assm, null))
				{
					object[] attributes = assm.GetCustomAttributes( typeof( AssemblyProductAttribute ), false );
					if( attributes.Length == 0 )
					{
						return "";
					}
					return ((AssemblyProductAttribute)attributes[0]).Product;
				}
				return string.Empty;
			}
		}

		public string Copyright
		{
			get 
			{
				if (!object.Equals(assm, null))
				{
					object[] attributes = assm.GetCustomAttributes( typeof( AssemblyCopyrightAttribute ), false );
					if( attributes.Length == 0 )
					{
						return "";
					}
					return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
				}
				return string.Empty;
			}
		}

		public string Company
		{
			get 
			{
				if (!object.Equals(assm, null))
				{
					object[] attributes = assm.GetCustomAttributes( typeof( AssemblyCompanyAttribute ), false );
					if( attributes.Length == 0 )
					{
						return "";
					}
					return ((AssemblyCompanyAttribute)attributes[0]).Company;
				}
				return string.Empty;
			}
		}

		public override string ToString()
		{
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine(this.Title);
            sb.AppendLine(this.Description);
            sb.AppendLine(this.Company);
            sb.AppendLine(this.Copyright);
            sb.AppendLine(this.Version);

			return sb.ToString();
		}
    }
}
