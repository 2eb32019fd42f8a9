using System;
using System.Linq;
using System.IO;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using A = DocumentFormat.OpenXml.Drawing;


namespace OpenXmlExtractor
{
    /// <summary>
    /// Extracts files from a PowerPoint file
    /// </summary>
    class Extractor
    {
		/// <summary>
		/// Does the extraction based on the given paramters
		/// </summary>
		/// <param name="args"></param>
		/// <returns>An error code; 0 if the extraction succeeded</returns>
		public static int DoExtract(string[] args)
		{
			// Parse arguments
			string presentationPath = args[0];
			string slideId = args[1];
			// A non-numeric shape id throws FormatException here before any return code is
			// produced.
			int shapeId = int.Parse(args[2]);
			string filePath = args[3]; // This must not include the filetype
			string mediaRelativePath = "";

			using (PresentationDocument presentationDocument = PresentationDocument.Open(presentationPath, false))
			{
				// Get presentation
				PresentationPart presentationPart = presentationDocument.PresentationPart;

				// Get requested Slide
				var slideRelationshipIds = (from currSlideId in
								(from s in presentationPart.Presentation.ChildElements.OfType<SlideIdList>().First().Cast<SlideId>()
								 where s.Id == slideId select s)
							 select currSlideId.RelationshipId);


				var slidePart = slideRelationshipIds.Count() >= 1 && (presentationPart.GetPartById(slideRelationshipIds.First()) as SlidePart) != null ? presentationPart.GetPartById(slideRelationshipIds.First()) as SlidePart : null;

				if (slidePart == null)
					return 1; // slidePart = null
				else
				{

					Slide slide = slidePart != null ? slidePart.Slide : null;
					StringValue mediaFileName = ""; // Filename
					if (slide != null)
					{
						// Get requested picture (media)
						var selectedShapes = from shape in slide.CommonSlideData.ShapeTree.ChildElements.OfType<Picture>()
											 where shape.NonVisualPictureProperties.NonVisualDrawingProperties.Id == shapeId select shape;

						if (selectedShapes.Count() >= 1)
						{
							var selectedShape = selectedShapes.First();

							A.AudioFromFile audioFromFile = null; // Default May not exist
							A.VideoFromFile videoFromFile = null; // Default May not exist

							try
							{
								// Single throws InvalidOperationException both when no
								// AudioFromFile exists and when there are several, so either case
								// falls through to the video lookup.
								audioFromFile = selectedShape.NonVisualPictureProperties.ApplicationNonVisualDrawingProperties.ChildElements.Single(elem => elem is A.AudioFromFile) as A.AudioFromFile;
							}
							catch (InvalidOperationException)
							{
								try
								{
									// Reached only when the audio lookup failed; no video child,
									// or more than one, returns 4.
									videoFromFile = selectedShape.NonVisualPictureProperties.ApplicationNonVisualDrawingProperties.ChildElements.Single(elem => elem is A.VideoFromFile) as A.VideoFromFile;
								}
								catch (InvalidOperationException)
								{
									return 4;
								}
							}

							if (audioFromFile != null)
								mediaFileName = audioFromFile.Link;
							else if (videoFromFile != null)
								mediaFileName = videoFromFile.Link;
						}
						else
							return 3; // Shape is not media
					}
					else
						return 2; // slide = null

					// The shape can hold the audio or video element without a Link value, which
					// leaves the name empty.
					if (mediaFileName == "")
						return 5; // Media Filename = ""

					// Link holds a relationship id on the slide, not a path; the relationship's
					// Uri is matched against the media part Uris below.
					mediaRelativePath = slidePart.GetReferenceRelationship(mediaFileName).Uri.ToString();

				}

				// Get media, write to desired location
				var mediaDataPartsCollection = presentationDocument.DataParts.OfType<MediaDataPart>().
					Where(dataPart => dataPart.Uri.ToString() == mediaRelativePath);

				// Exactly one part must match the Uri; zero or several both return 6.
				if (mediaDataPartsCollection.Count() == 1)
				{
					
					try
					{
						using (Stream readStream = mediaDataPartsCollection.First().GetStream())
						{
							byte[] bytes = new byte[readStream.Length];
							int offset = 0;
							// Read may return fewer bytes than asked, so the loop continues until
							// the buffer is full or the stream ends.
							while (offset < bytes.Length)
							{
								int read = readStream.Read(bytes, offset, bytes.Length - offset);
								if (read <= 0)
									break;
								offset += read;
							}

							// The extension is the text after the last dot of the part Uri, e.g.
							// "/ppt/media/media1.mp4" gives ".mp4".
							String extension = "." + mediaRelativePath.Split('.').Last();

							try
							{
								// FileMode.Create overwrites an existing file at the destination.
								using (FileStream fileStream = new FileStream(filePath + extension, FileMode.Create))
								{
									fileStream.Write(bytes, 0, (int)readStream.Length);
								}
							}
							catch
							{
								return 8; // Destination not created / accessible
							}
							return 0; // mediaDataPartsCollection contains exactly one item, so MediaDataPart is correct
						}
					}
					catch
					{
						// This catch also covers failures in reading the stream, not only in
						// GetStream.
						return 7; // GetStream() Failed
					}
				}
				else
					return 6; // Multiple or no MediaDataParts with given path

			}
		}
    }
}
