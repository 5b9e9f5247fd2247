/*
 * Start fires three uploads through QJUploader, all to api/values under the serialized base url:
 * one url-encoded WWWForm and two multipart section lists. Each upload logs when it finishes or
 * fails. Only the texture upload passes a progress callback, which drives the serialized scrollbar
 * and text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace FENVALIX.Common.Demo {
	public class QJUploaderDemo : MonoBehaviour {
		// SerializeField variables
		[SerializeField] private TextAsset textFile;
		[SerializeField] private Texture2D textureFile;
		[SerializeField] private string url = "http://localhost:53923/";

		// Monobehavior
		private void Start() {
			this.UploadByForm();
			this.UploadByMultipartForm();
			this.UploadTexture();
		}

		// Operation
		private void UploadByForm() {
			WWWForm form = new WWWForm();
			form.AddField("value", "hello form");
			// The base url is joined with no separator, so it has to end with a slash for the
			// request to go to api/values beneath it.
			QJUploader.Upload(url + "api/values", form, () => { 
				Debug.Log("UploadByForm: Done!");
			}, (string error) => 
			{
				Debug.Log("UploadByForm: Error: " + error);
			});
		}

		private void UploadByMultipartForm() {
			List<IMultipartFormSection> sections = new List<IMultipartFormSection>();
			sections.Add(new MultipartFormDataSection("field1=foo&field2=bar"));
            // The text asset's raw bytes go out as a file part named myfile.txt, next to a plain
            // data section.
            sections.Add(new MultipartFormFileSection("myfile.txt", this.textFile.bytes));
			QJUploader.Upload(url + "api/values", sections, () => { 
				Debug.Log("UploadByMultipartForm: Done!");
			}, (string error) =>
			{
				Debug.Log("UploadByMultipartForm: Error: " + error);
			});
		}

		private void UploadTexture() {
			List<IMultipartFormSection> sections = new List<IMultipartFormSection>();
			sections.Add(new MultipartFormDataSection("field1=foo&field2=bar"));
            sections.Add(new MultipartFormFileSection("myTexture.png", this.textureFile.GetRawTextureData()));
			QJUploader.Upload(url + "api/values", sections, () => { 
				// QJUploader calls onDone after onError when an upload fails, so this text reads
				// Done! in that case as well.
				this.progressText.text = "Done!"; 
				Debug.Log("UploadTexture: Done!");
			}, (string error) =>
			{
				Debug.Log("UploadTexture: Error: " + error);
			}, (float progress) => {
				// The value is the request's upload fraction from 0 to 1. With F2, 0.5 is shown as
				// "0.50".
				this.progressBar.size = progress;
				this.progressText.text = progress.ToString("F2");
			});
		}

		// Variables use for display
		[SerializeField] private Scrollbar progressBar;
		[SerializeField] private Text progressText;
	}
}
