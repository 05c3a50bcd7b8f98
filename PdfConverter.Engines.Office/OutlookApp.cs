/*
 * Converts an Outlook item file to PDF. Outlook creates an item from the file, and the item is
 * printed through the eDoc printer to a temporary PDF. That PDF is merged with PDFs of the item's
 * attachments, each under its own bookmark. OpenDocument must follow Startup; it keeps the item as
 * a mail item or, failing that, as a post item, and for mail items it first reads the HTML body
 * that ExtractAttachments later uses to skip inline images. PrintDocument hands non-PDF
 * attachments to the engine manager for synchronous conversion and can substitute a one-line error
 * page for each one that fails. Temporary files are removed in finally blocks, and Shutdown
 * discards the items and quits Outlook before the base cleanup runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Microsoft.Win32;
using eDocNET;
using PdfNET;
using PdfConverter.Engines.Office;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using Redemption;
using System.Security.Cryptography;
using NETCommon.Shell;
using System.Drawing.Imaging;

namespace PdfConverter.Engines.Office
{
	internal class OutlookApp: OfficeHelperApp<Outlook.ApplicationClass, Outlook.MailItem>
	{
		public OutlookApp(PdfConverterEngineManager engineManager, IPdfConverterEngine engine) :
			base(engineManager, engine)
		{
			this.ProcessName = "outlook";
		}

		/// <summary>
		/// Builds a 210 by 297 one-page PDF stating that the attachment was not converted and
		/// returns its temporary path. If anything throws, it deletes the partial file and returns
		/// an empty string, which callers test with IsNullOrEmpty.
		/// </summary>
		private string CreateErrorPage(string fileName)
		{
			string path = FileName.GetTempFile("pdf");
			try
			{
				using(PdfDocument doc = PdfDocument.Create(210, 297))
				{
					PdfPage page = doc.GetPage(1);

					TextOptions options = new TextOptions("Arial", 12);
					options.X = 10;
					options.Y = 10;
					page.AddText(string.Format("The attachment '{0}' was not converted", fileName), options);

					doc.Save(path);
				}
				return path;
			}
			catch
			{
				FileName.SafeDeleteFile(path);
				return "";
			}
		}
				
		#region Private members

		/// <summary>
		/// HTML of a mail item's body, filled by ExtractBodies during OpenDocument. It stays empty
		/// for post items and for non-HTML bodies, in which case no attachment is treated as
		/// inline.
		/// </summary>
		private string htmlBody = "";
		string textBody = "";

		#endregion


		/// <summary>
		/// Set only when the template does not yield a mail item; PrintDocument and
		/// ExtractAttachments then use it in place of DocumentCOMObject, and Shutdown discards and
		/// releases it.
		/// </summary>
		Outlook.PostItem postItem = null;


		#region Abstract overrides

		protected override Microsoft.Office.Interop.Outlook.ApplicationClass ApplicationCOMObject{get;set;}
		protected override Outlook.MailItem DocumentCOMObject{get;set;}
		protected override string ProcessName { get; set; }

		public override void Startup()
		{
			try
			{
				ApplicationCOMObject = new Outlook.ApplicationClass();
			}
			catch
			{
				throw new COMException("Failed to initialize the Outlook application");
			}
		}
		/// <summary>
		/// Each call sits in its own empty catch, so a failure on an already closed COM object does
		/// not stop the remaining cleanup or the base Shutdown. Items are closed with olDiscard, so
		/// no save prompt appears.
		/// </summary>
		public override void Shutdown(bool force)
		{
			if(postItem != null)
			{
				try
				{
					postItem.Close(Outlook.OlInspectorClose.olDiscard);
				}
				catch{}
				try
				{
					Marshal.ReleaseComObject(postItem);
				}
				catch{}
				postItem = null;
			}
			if(this.DocumentCOMObject != null)
			{
				try
				{
					DocumentCOMObject.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olDiscard);
				}
				catch{}
			}
			if(ApplicationCOMObject != null)
			{
				try
				{
					ApplicationCOMObject.Quit();
				}
				catch{}
			}
			base.Shutdown(force);
		}

		public override void OpenDocument(string filePath)
		{
			Outlook.NameSpace mapi = this.ApplicationCOMObject.GetNamespace("MAPI");
			Outlook.MAPIFolder inbox = mapi.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
			// The created item is tried first as a mail item and then as a post item. An item of
			// any other kind is kept in neither field.
			object createdItem  = ApplicationCOMObject.CreateItemFromTemplate(filePath, Type.Missing);
            this.DocumentCOMObject = createdItem as Outlook.MailItem;

			if (this.DocumentCOMObject == null)
                postItem = createdItem as Outlook.PostItem;
            else
            {
                // Only mail items have their body read, so inline-attachment detection applies
                // only to them.
                ExtractBodies();
            }
        }

		/// <summary>
		/// Prints the item to a temporary PDF and then adds one PDF per attachment in the order
		/// ExtractAttachments returns them. With more than one file the result is merged with
		/// bookmarks into outputFilePath; with only the printed message it is copied there.
		/// </summary>
		public override void PrintDocument(string outputFilePath, bool pdfa)
		{
			using (Printer printer = new Printer(Settings.eDocPrinter))
			{
				string auxPath = FileName.GetTempFile("pdf");
				try
				{
					// The printer is pointed at auxPath before PrintOut so the job is written
					// there. The timeout setting is in seconds and is converted to milliseconds,
					// so 60 becomes 60000.
					printer.Initialize(auxPath, pdfa); 
                    if(DocumentCOMObject != null)
						DocumentCOMObject.PrintOut();
                    else if (postItem != null)
                        postItem.PrintOut();
					printer.WaitForEnd(Settings.PrintingTimeout * 1000);
					

					List<string> files = new List<string>();
					List<string> bookmarks = new List<string>();
					files.Add(auxPath);

					// The message's own bookmark is the DocumentName variable only for a top-level
					// conversion (Parent is null); a nested message, or an empty name, gets
					// "Message". files and bookmarks grow together, so index i in one matches
					// index i in the other when MergeFiles runs.
					string bookmark = Parent == null &&
							this.EngineManager.Variables.ContainsKey("DocumentName")
							? this.EngineManager.Variables["DocumentName"] : "";
					if(!string.IsNullOrEmpty(bookmark))
					{
						bookmarks.Add(bookmark);
					}
					else
						bookmarks.Add("Message");
					

					OutlAtt[] attachments = new OutlAtt[]{};
					try
					{
						// Attachments are already saved to temporary files here; each is deleted
						// in the finally below unless it is a PDF, which stays in the list and is
						// deleted with it. Those a failure leaves behind are deleted at the end.
						attachments = Settings.DoNotConvertAttachments ? new OutlAtt[]{} : ExtractAttachments();
						foreach(OutlAtt att in attachments)
						{
							string ext = att.Extension;
							string attPath = att.AttachmentPath;
							// The converted output sits beside the temporary attachment with a
							// .pdf extension, so abc.docx becomes abc.pdf.
							string pdfPath = Path.ChangeExtension(attPath, "pdf");
							string attName = att.AttachmentFileName;
							try
							{
								// ext was lower-cased and stripped of its dot, so an attachment
								// named Report.PDF is added as it is, without conversion.
								if(ext != "pdf")
								{
									// With OutlReplaceErrPage set, an attachment that has no
									// engine or fails to convert gets an error page under its own
									// name and the loop continues. Without it, the first such
									// attachment throws and ends the whole conversion.
									if(!this.EngineManager.CanConvert(attPath))
									{
										if(Settings.OutlReplaceErrPage)
										{
											string errorPage = CreateErrorPage(att.AttachmentFileName);
											if(string.IsNullOrEmpty(errorPage))
												throw new Exception("One or more attachments are not covnverted to PDF. Failed to create error page.");
											files.Add(errorPage);
											bookmarks.Add(attName);
											continue;
										}
										else
											throw new Exception("The message contains an attachment format which does not have an associated engine: ." + ext);
									}
									// Runs synchronously and passes this engine along; success is
									// judged from the error list of the engine it returns.
									IPdfConverterEngine engine = this.EngineManager.ConvertToPdfSync(attPath, pdfPath, this.Engine);
									if(engine.ConversionErrors.HasErrors)
									{
										if(Settings.OutlReplaceErrPage)
										{
											string errorPage = CreateErrorPage(att.AttachmentFileName);
											if(string.IsNullOrEmpty(errorPage))
												throw new Exception("One or more attachments are not covnverted to PDF. Failed to create error page.");
											files.Add(errorPage);
											bookmarks.Add(attName);
											engine.ConversionErrors.Clear();
											continue;
										}
										else
											throw new Exception("One or more attachments are not converted to PDF.");
									}

									files.Add(pdfPath);
									bookmarks.Add(attName);
								}
								else
								{
									files.Add(attPath);
									bookmarks.Add(attName);
								}
							}
							catch(Exception ex)
							{
								throw ex;
							}
							finally
							{
								if(ext != "pdf")
									FileName.SafeDeleteFile(attPath);
							}
						}

						try
						{
							// A count of one means no attachment was added, so the printed message
							// is copied over outputFilePath; Session["Merged"] is set only when a
							// merge took place.
							if(files.Count > 1)
							{
								this.MergeFiles(files.ToArray(), bookmarks.ToArray(), outputFilePath);
								this.EngineManager.Session["Merged"] = true;

							}
							else if(!FileName.SafeCopyFile(files[0], outputFilePath, true))
							{
								throw new Exception("Failed to copy the converted document to the destination location");
							}
						}
						catch(Exception ex)
						{
							// Any merge or copy failure is rethrown under one message, with the
							// cause kept as the inner exception.
							throw new Exception("Failed to merge the converted documents", ex);
						}
					}
					finally
					{
						// files holds the printed PDF, converted PDFs, error pages and PDF
						// attachments, and they are removed once the result is written or after a
						// failure.
						this.DeleteFileArray(files.ToArray());
						foreach(OutlAtt att in attachments)
							FileName.SafeDeleteFile(att.AttachmentPath);
					}
				}
				finally
				{
					FileName.SafeDeleteFile(auxPath);
				}
			}
		}

		private void DeleteFileArray(string[] files)
		{
			foreach(string file in files)
				FileName.SafeDeleteFile(file);
		}


		/// <summary>
		/// Merges the files in array order into destination, each under the bookmark at the same
		/// index, so bookmarks must be at least as long as files.
		/// </summary>
		void MergeFiles(string[] files, string[] bookmarks, string destination)
		{
			PdfMerge merge = new PdfMerge();
			for(int i = 0; i < files.Length; i++)
			{
				merge.Add(new PdfMergeFile(bookmarks[i], files[i]));
			}

			merge.Process(destination);
		}

		/// <summary>
		/// Reads the HTML body by saving a Redemption SafeMailItem as HTML to a temporary file. If
		/// any step of that fails, it falls back to Outlook's HTMLBody property, and an exception
		/// there propagates to OpenDocument. For a body that is not HTML, htmlBody is left as it
		/// was.
		/// </summary>
		void ExtractBodies()
		{
			SafeMailItemClass mail = null;
			try
			{
				mail = new SafeMailItemClass();
				mail.Item = DocumentCOMObject;
				if (DocumentCOMObject.BodyFormat == Outlook.OlBodyFormat.olFormatHTML)
				{
					string tmpFile = Path.GetTempFileName();
					try
					{
						mail.SaveAs(tmpFile, Outlook.OlSaveAsType.olHTML);
						htmlBody = File.ReadAllText(tmpFile);
					}
					finally
					{
						FileName.SafeDeleteFile(tmpFile);
					}
				}
			}
			catch (Exception)
			{
				htmlBody = "";
				htmlBody = DocumentCOMObject.HTMLBody;
			}
			finally
			{
				try
				{
					
					// Item is cleared before the wrapper is released, and both steps swallow
					// errors so cleanup cannot discard the body already read.
					if (mail != null)
					{
						try
						{
							mail.Item = null;
						}
						catch
						{
						}
						Marshal.FinalReleaseComObject(mail);
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Reads the attachment's MAPI content ID through Redemption's MAPIUtils. It returns an
		/// empty string when the property is absent or any call fails, and callers treat that as no
		/// content ID.
		/// </summary>
		static string GetAttCID(object mapiObject)
		{
			try
			{
				MAPIUtilsClass util = new MAPIUtilsClass();
				try
				{
					const int PR_ATTACH_CONTENT_ID = 0x3712001E;
					object id = util.HrGetOneProp(mapiObject, PR_ATTACH_CONTENT_ID);
					if (id == null)
						return "";
					return id.ToString();
				}
				finally
				{
					try
					{
						Marshal.FinalReleaseComObject(util);
					}
					catch
					{
					}
				}
			}
			catch 
			{
				return "";
			}
		}

		private OutlAtt[] ExtractAttachments()
		{
			List<OutlAtt> result = new List<OutlAtt>();
			// a post item holds its attachments as a mail item does
			foreach (Outlook.Attachment att in (DocumentCOMObject != null ? DocumentCOMObject.Attachments : postItem.Attachments))
			{
				// The extension comes from the file name, without its dot and lower-cased, so
				// "Photo.JPG" gives "jpg"; the temporary file is created with that extension.
				string ext = Path.GetExtension(att.FileName).Trim('.').ToLower();
				string attPath = FileName.GetTempFile(ext);

				string attName = Path.GetFileNameWithoutExtension(att.FileName);
				
				// An attachment counts as inline, and is skipped, when the HTML body contains
				// "cid:" followed by its file name or its content ID, compared without regard to
				// case. For example, src="cid:image001.png@01D2" matches the content ID
				// image001.png@01D2.
				if(!string.IsNullOrEmpty(htmlBody))
				{
					if(htmlBody.ToLower().IndexOf("cid:" + att.FileName.ToLower()) >= 0)
					{
						ReleaseAttachment(att);
						continue;
					}
					string attCID = GetAttCID(att.MAPIOBJECT);
					if(!string.IsNullOrEmpty(attCID) &&
						htmlBody.ToLower().IndexOf("cid:" + attCID.ToLower()) >= 0)
					{
						// This is an inline attachment skip it
						ReleaseAttachment(att);
						continue;
					}
				}

				// A kept attachment is written to its temporary file before its COM reference is
				// released, since PrintDocument needs only the path afterwards.
				att.SaveAsFile(attPath);
				int position = att.Position;
				result.Add(new OutlAtt()
							{
								Extension = ext,
								AttachmentPath = attPath,
								AttachmentFileName = attName,
								Position = position
							});

				ReleaseAttachment(att);
			}

			return result.ToArray();
		}

		/// <summary>
		/// Releases an attachment; an object that is no COM object is left to the collector.
		/// </summary>
		static void ReleaseAttachment(Outlook.Attachment att)
		{
			try
			{
				Marshal.FinalReleaseComObject(att);
			}
			catch
			{
			}
		}

		#endregion
	}
}
