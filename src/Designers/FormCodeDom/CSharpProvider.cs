/*
 * Compiles caller-supplied C# member code into an in-memory library and calls its methods by
 * reflection. CompileCodeAllOnly wraps the code in a class named RunFunction inside the
 * ClassNameSpace namespace and keeps the compiler results. Initialize loads that assembly, creates
 * one RunFunction instance and calls its SetTabControl. RunCodeAllOnly calls the method named by
 * EventName on that same instance. The calls must follow that order, and ClassNameSpace must stay
 * unchanged between compiling and Initialize, because both build the type name from it.
 */
namespace SRS_Reporting_Services_Server.Designers.FormCodeDom
{
	public class CSharpProvider
	{
		private System.CodeDom.Compiler.CompilerErrorCollection m_oCompilerErrors;
		private string classNamespace;
		private string eventName;
		private System.Type runType;
		private object oRunExecInstance;
		private System.Reflection.MethodInfo oRunMethodInfo;
		private System.Reflection.Assembly oRunAssy;
		private System.CodeDom.Compiler.CompilerResults oRunCResults;
		public System.CodeDom.Compiler.CompilerErrorCollection CompilerErrors
		{
			get
			{
				return this.m_oCompilerErrors;
			}
			set
			{
				this.m_oCompilerErrors = value;
			}
		}
		public string ClassNameSpace
		{
			get
			{
				return this.classNamespace;
			}
			set
			{
				this.classNamespace = value;
			}
		}
		public string EventName
		{
			get
			{
				return this.eventName;
			}
			set
			{
				this.eventName = value;
			}
		}

		public CSharpProvider()
		{
			this.m_oCompilerErrors = new System.CodeDom.Compiler.CompilerErrorCollection();
		}
	
		/// <summary>
		/// CodeToCompile must contain only class members, because it is placed inside the generated
		/// class body with the five using directives below. If compilation reports errors,
		/// CompilerErrors takes the results' error list and an exception with the message "Compile
		/// Errors" is thrown, so callers read the details from CompilerErrors.
		/// </summary>
		public void CompileCodeAllOnly(string CodeToCompile, ref object[] ObjectCollection)
		{
			try
			{
				Microsoft.CSharp.CSharpCodeProvider oCodeProvider = new Microsoft.CSharp.CSharpCodeProvider();
				System.CodeDom.Compiler.CompilerParameters oCompilerParameters = new System.CodeDom.Compiler.CompilerParameters();
				try
				{
					oCompilerParameters.ReferencedAssemblies.Add("System.dll");
					oCompilerParameters.ReferencedAssemblies.Add("System.Xml.dll");
					oCompilerParameters.ReferencedAssemblies.Add("System.Data.dll");
					oCompilerParameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
					oCompilerParameters.ReferencedAssemblies.Add("System.Drawing.dll");
					oCompilerParameters.CompilerOptions = "/t:library";
					oCompilerParameters.GenerateInMemory = true;
					System.Text.StringBuilder oStringBuilder = new System.Text.StringBuilder();
					oStringBuilder.Append("using System;" + System.Environment.NewLine);
					oStringBuilder.Append("using System.Xml;" + System.Environment.NewLine);
					oStringBuilder.Append("using System.Data;" + System.Environment.NewLine);
					oStringBuilder.Append("using System.Windows.Forms;" + System.Environment.NewLine);
					oStringBuilder.Append("using System.Drawing;" + System.Environment.NewLine);
					oStringBuilder.Append("namespace " + this.ClassNameSpace + System.Environment.NewLine + " { " + System.Environment.NewLine);
					oStringBuilder.Append("class RunFunction " + System.Environment.NewLine + " { " + System.Environment.NewLine);
					oStringBuilder.Append(CodeToCompile);
					oStringBuilder.Append(" } " + System.Environment.NewLine);
					oStringBuilder.Append(" } " + System.Environment.NewLine);
					try
					{	
						this.oRunCResults = oCodeProvider.CompileAssemblyFromSource(oCompilerParameters, new string[] {oStringBuilder.ToString() });
						if (this.oRunCResults.Errors.HasErrors)
						{
							this.CompilerErrors = this.oRunCResults.Errors;
							throw new System.Exception("Compile Errors");
						}
					}
					catch(System.Exception Exc)
					{
						throw Exc;
					}
				}
				catch(System.Exception Exc)
				{
					throw Exc;
				}
			}
			catch(System.Exception Exc)
			{
				throw Exc;
			}
		}
		public void RunCodeAllOnly()
		{
			try
			{
				// The method is looked up by name on every call and invoked with null arguments,
				// so the compiled code must define a public method with that name that takes no
				// parameters.
				this.oRunMethodInfo = this.runType.GetMethod(this.eventName);
				this.oRunMethodInfo.Invoke(this.oRunExecInstance, null);
			}
			catch(System.Exception Exc)
			{
				throw Exc;
			}
		}
		public void Initialize(ref object[] ObjectCollection)
		{
			try
			{	
				this.oRunAssy = this.oRunCResults.CompiledAssembly;
				this.oRunExecInstance = this.oRunAssy.CreateInstance(this.classNamespace + ".RunFunction");
				this.runType = this.oRunExecInstance.GetType();
				this.oRunMethodInfo = this.runType.GetMethod("SetTabControl");
				// The elements of ObjectCollection become SetTabControl's arguments in order, so
				// their count and types must match that method's public signature.
				this.oRunMethodInfo.Invoke(this.oRunExecInstance, ObjectCollection);
			}
			catch(System.Exception Exc)
			{
				throw Exc;
			}
		}
	}
}
