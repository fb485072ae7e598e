/*
 * Adds design-time code generation for FTPConnectionEditor components by wrapping the serializer
 * registered for the editor's base type. Deserialize hands the code straight to that serializer.
 * Serialize lets it emit the usual statements, then appends code that assigns a new
 * FTPConnectionProperties to the component's Properties. It also appends one AddCategory call per
 * rendered category, followed by AddProperty calls for that category's visible properties.
 */
using System;
using System.CodeDom;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;
using EnterpriseDT.Net.Ftp.Forms;

namespace FtpDesignerSerializers
{	
	[
		Obsolete("This component is no longer supported.")
	]
	internal class FtpConnectionEditorCodeSerializer : CodeDomSerializer 
	{
		/// <summary>
		/// Override methods
		/// </summary>
		public override object Deserialize(
			IDesignerSerializationManager manager,
			object codeObject )
		{
			CodeDomSerializer baseClassSerializer = 
				(CodeDomSerializer) manager.GetSerializer( 
					typeof(EnterpriseDT.Net.Ftp.Forms.FTPConnectionEditor).BaseType, 
					typeof (CodeDomSerializer));
			return baseClassSerializer.Deserialize( manager, codeObject );
		}
		
		/// <summary>
		/// override methods
		/// </summary>
		public override object Serialize( 
			IDesignerSerializationManager manager,
			object value )
		{
			// The base serializer produces the component's ordinary statements; this method only
			// appends to what it returns.
			CodeDomSerializer baseClassSerializer = 
				(CodeDomSerializer) manager.GetSerializer( 
					typeof(EnterpriseDT.Net.Ftp.Forms.FTPConnectionEditor).BaseType, 
					typeof (CodeDomSerializer));
			
			object codeObject = baseClassSerializer.Serialize( manager, value );

			try 
			{
				// Any other result from the base serializer is returned unchanged, with nothing
				// appended.
				if (codeObject is CodeStatementCollection) 
				{
					CodeStatementCollection statements = (CodeStatementCollection)codeObject;								
					
					CodeExpression expr = GetExpression(manager, value); 

					// This `<component>.Properties` expression is the target of every statement
					// generated below.
					CodePropertyReferenceExpression properties = 
						new CodePropertyReferenceExpression( expr, "Properties" );
					
					CodeExpression[] exprArgs = new CodeExpression[] 
					{
						new CodePrimitiveExpression( false )
					};
					
					// The assignment is appended before any AddCategory or AddProperty call, so
					// those calls act on the fresh Properties object.
					statements.Add( new CodeAssignStatement( 
						properties, 
						new CodeObjectCreateExpression( 
						typeof(EnterpriseDT.Net.Ftp.Forms.FTPConnectionProperties), 
						exprArgs ) ) );						
                    
					FTPConnectionProperties cp = 
						((EnterpriseDT.Net.Ftp.Forms.FTPConnectionEditor) value).Properties;

                    bool collectionVisible;

					// Calls are generated in GetSortedCategories order, so the emitted code keeps
					// that order.
					foreach (PropertyCategory category in cp.GetSortedCategories())
					{
                        collectionVisible = category.Visible;

                        // even if the category is invisisble, it should still be rendered if
                        // at least one subcategory is visisble. Otherwise we can't subsequently
                        // add a property to that subcategory because it won't exist!
                        if (!collectionVisible)
                        {
                            foreach (PropertyItem p in category.Properties)
                            {
                                if (p.Visible)
                                {
                                    collectionVisible = true;
                                    break;
                                }
                            }
                        }

                        // For example, a hidden category holding one visible property still gets
                        // an AddCategory call, followed by an AddProperty call for that property.
                        if (collectionVisible)
						{
							CodeExpression[] dexprArgs = new CodeExpression[] 
						    {
							    new CodePrimitiveExpression( category.Name ),
							    new CodePrimitiveExpression( category.GetDisplayName() ),
							    new CodePrimitiveExpression( category.Visible )
						    };
					
						    // The argument is category.Visible, not collectionVisible, so a hidden
						    // category that is rendered for a visible property keeps its hidden
						    // flag.
						    statements.Add(new CodeMethodInvokeExpression( properties, "AddCategory", dexprArgs ));

							foreach (PropertyItem cpi in category.Properties)
							{
								// Only visible properties are emitted, so the Visible argument
								// passed below is always true.
								if (cpi.Visible)
								{
									CodeExpression[] eexprArgs = new CodeExpression[] {
								                              new CodePrimitiveExpression(category.Name),
								                              new CodePrimitiveExpression(cpi.Name),
								                              new CodePrimitiveExpression(cpi.GetDisplayName()),
								                              new CodePrimitiveExpression(cpi.Description),
								                              new CodePrimitiveExpression(cpi.Visible),
								                              new CodePrimitiveExpression(cpi.Order)																							
							                              };
								
									// Each AddProperty call follows the AddCategory call for its
									// category and names that category by Name.
									statements.Add(new CodeMethodInvokeExpression(properties, "AddProperty", eexprArgs ));
								}
							}
						}
					}								
				}				
			}
			catch (Exception ex)
			{
				// Report any errors, and return the alternative codeObject. It may have been modified, but 
				// at least some expressions will have been processed.
				manager.ReportError( ex );
			}

			// After a caught error this may hold only part of the appended statements.
			return codeObject;
		}
	} //end serializer class
} //end namespace
