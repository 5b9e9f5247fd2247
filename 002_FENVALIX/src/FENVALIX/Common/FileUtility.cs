using System;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.Common
{
	/// <summary>
	/// Save, load and delete run on background workers; their callbacks come back through
	/// QJThreadHelper rather than from the calling method.
	/// </summary>
	public static class FileUtility
	{
		/// <summary>
		/// The size used when copy a file. Change this setting to adjust the
		/// speed of saving and loading file. Change this setting only after
		/// confirmation.
		/// </summary>
		private const int COPY_SIZE = 1024 * 8;

		#region Serialization

		/// <summary>
		/// Serialize the specific object to array of bytes. This method will return null
		/// if unable to serialize the object.
		/// </summary>
		public static byte[] Serialize<T>(T obj)
		{
			byte[] bytes = null;

			try
			{
				//Serialize to JSON text
				string json = JsonConvert.SerializeObject(obj);
				// Any serializer or encoding failure is turned into a null return instead of an
				// exception, so callers must check for null.
				bytes = Encoding.UTF8.GetBytes(json);
			}
			catch
			{
				return null;
			}

			return bytes;
		}

		/// <summary>
		/// Deserialize the specific array of bytes to an object. This method will return null
		/// if unable to deserialize.
		/// </summary>
		public static T Deserialize<T>(byte[] bytes) where T : class
		{
			T obj = null;
			try
			{
				//Decode from JSON text
				string json = Encoding.UTF8.GetString(bytes);

				// Bytes that are not valid UTF-8 JSON, or that do not fit T, give null rather than
				// throwing.
				obj = JsonConvert.DeserializeObject<T>(json);
			}
			catch
			{
				return null;
			}

			return obj;
		}

		/// <summary>
		/// This method will convert any string into array of bytes, using UTF-8 encoding
		/// </summary>
		public static byte[] StringToBytes(string str)
		{
			return Encoding.UTF8.GetBytes(str);
		}

		/// <summary>
		/// Convert array of bytes into string. This mehtod will use UTF-8 encoding
		/// </summary>
		public static string BytesToString(byte[] bytes)
		{
			return Encoding.UTF8.GetString(bytes);
		}

		#endregion

		#region Save and Read Files

		/// <summary>
		/// Save the specific data into specific file path and name. Setup the event
		/// callback to get the result of saving operation.
		/// </summary>
		/// <param name="path"> 
		/// The path of file to save. If it is not a valid path, this method
		/// will return error result. Define if it is an absolute path or combine
		/// with Application.persistentDataPath.
		/// </param>
		/// <param name="data"> Bytes of data to save to disk. </param>
		/// <param name="onDone"> Action to call if the save operation done. </param>
		/// <param name="onError"> Action to call if the save operation failed. </param>
		/// <param name="onProgress"> Action to call to check the progress of saving. Return params is a value from 0-100. </param>
		public static void SaveToDisk
		(
			string path,
			byte[] data, 
			Action onDone = null, 
			Action<Exception> onError = null,
			Action<int> onProgress = null
		)
		{
			// A relative path is placed under persistentDataPath; a rooted path is used as it
			// stands.
			string presentPath = Path.IsPathRooted(path) ? path : Path.Combine(Application.persistentDataPath, path);

			// The worker takes a single argument, so path and data travel together in a list read
			// back by position: 0 is the path, 1 is the bytes.
			List<object> args = new List<object>() { presentPath, data};
			QJThreadHelper.StartTask(BackgroundSaveToDisk, args, (response) =>
			{
				if (onDone != null)
				{
					onDone();
				}
			}, onError, onProgress);
		}

		/// <summary>
		/// Background saving file process
		/// </summary>
		private static void BackgroundSaveToDisk(object sender, DoWorkEventArgs eventArg)
		{
			var worker = sender as BackgroundWorker;
			string path = string.Empty;
			byte[] data = null;
			try
			{
				var args = eventArg.Argument as List<object>;
				path = args[0] as string;
				data = args[1] as byte[];
			}
			catch (Exception ex)
			{
				Debug.LogError("Saving File Error: " + ex.Message);
				eventArg.Result = new QJThreadHelper.Response(QJThreadHelper.ResultCode.Error, ex.Message);
				return;
			}

			string filename = Path.GetFileName(path);
			string dir = Path.GetDirectoryName(path);
			// The file is first written into a temp folder beside the target and moved in only
			// after every byte is written, so a cancelled or failed save leaves any existing file
			// untouched.
			string tempDir = dir + "/temp_" + Guid.NewGuid().ToString("N");
			string tempFile = tempDir + "/" + filename;

			//Create new directory if not exist
			if (!Directory.Exists(tempDir))
			{
				Directory.CreateDirectory(tempDir);
			}

			//Save it to disk from the bytes
			try
			{
				//Lock the data so it wont get change
				lock (data)
				{
					// Each pass copies at most COPY_SIZE bytes; a 20000 byte buffer takes three
					// passes of 8192, 8192 and 3616.
					int bytesRead = COPY_SIZE;
					byte[] buffers = new byte[COPY_SIZE];
					using (MemoryStream originalFileStream = new MemoryStream(data))
					{
						using (var newFileStream = File.Create(tempFile))
						{
							int previousProgress = 0;
							while (true)
							{
								bytesRead = originalFileStream.Read(buffers, 0, buffers.Length);
								if (bytesRead <= 0)
								{
									break;
								}

								//Write the bytes into the new file
								newFileStream.Write(buffers, 0, bytesRead);

								//Track the progress
								if (worker.WorkerReportsProgress)
								{
									// Progress is the share already copied as a whole percent;
									// after 8192 of 20000 bytes it is 40. It is only reported when
									// it changes, so the UI gets at most about a hundred updates.
									int progress = (int)(originalFileStream.Position * 100f / data.Length);
									if (progress != previousProgress)
									{
										previousProgress = progress;
										worker.ReportProgress(progress);
									}
								}

								//Check if it has a cancellation request
								if (worker.CancellationPending)
								{
									//Close the stream
									newFileStream.Close();
									originalFileStream.Close();

									// Cancellation is checked after each chunk, so at most one
									// more chunk is written before the temp file is dropped.
									throw new OperationCanceledException("Operation Canceled");
								}
							}

							newFileStream.Close();
						}

						originalFileStream.Close();
					}
				}

				//Then delete the file if exists
				if (File.Exists(path))
				{
					File.Delete(path);
				}

				//Move new file into the direct location
				File.Move(tempFile, path);

				eventArg.Result = new QJThreadHelper.Response(QJThreadHelper.ResultCode.Succeed, null);
			}
			catch (OperationCanceledException ex)
			{
				Debug.LogErrorFormat("Saving File canceled for: {0}\nError Message: {1}\n", path, ex.Message);
				eventArg.Result = new QJThreadHelper.Response(QJThreadHelper.ResultCode.Canceled, ex);
			}
			catch (Exception ex)
			{
				Debug.LogErrorFormat("Saving File Error for: {0}\nError Message: {1}\n", path, ex.Message);
				eventArg.Result = new QJThreadHelper.Response(QJThreadHelper.ResultCode.Error, ex);
			}
			finally
			{
				//Deleet the temporary directory
				if (!string.IsNullOrEmpty(tempDir))
				{
					// The temp folder is removed on every outcome, together with any partial file
					// in it.
					Directory.Delete(tempDir, true);
				}
			}
		}

		/// <summary>
		/// Load the specific file which located in the specific path and name, 
		/// setup the event callback to get the result of loading operation.
		/// </summary>
		/// <param name="path"> The absolute or relative path of the file to load  </param>
		/// <param name="onDone"> The action to call when the process done </param>
		/// <param name="onError"> The action to call if the loading process getting problem </param>
		/// <param name="onProgress"> The action to call to determine the progress of the loading. Return param is a value from 0-100.</param>
		public static void LoadFromDisk
		(
			string path,
			Action<byte[]> onDone,
			Action<Exception> onError = null,
			Action<int> onProgress = null
		)
		{
			//Always convert the path into absolute path
			string presentPath = Path.IsPathRooted(path) ? path : Path.Combine(Application.persistentDataPath, path);

			// A missing file is reported straight away on the calling thread, and no worker is
			// started for it.
			if (!File.Exists(presentPath))
			{
				if (onError != null)
				{
					onError(new FileNotFoundException("File not found", path));
				}

				return;
			}

			QJThreadHelper.StartTask(BackgroundReadFromDisk, presentPath, (result) =>
			{
				// Only onDone is required; a null here throws when the load finishes.
				onDone(result as byte[]);
			}, onError, onProgress);
		}

		private static void BackgroundReadFromDisk(object sender, DoWorkEventArgs eventArg)
		{
			var worker = sender as BackgroundWorker;
			string path = string.Empty;
			byte[] buffer = null;
			try
			{
				path = eventArg.Argument as string;
			}
			catch (Exception ex)
			{
				Debug.LogError("Saving File Error: " + ex.Message);
				eventArg.Result = new QJThreadHelper.Response(QJThreadHelper.ResultCode.Error, ex.Message);
				return;
			}

			//Read it from disk into the bytes
			try
			{
				using (var stream = File.OpenRead(path))
				{
					// The whole file is held in memory, sized from the stream length when it is
					// opened.
					buffer = new byte[stream.Length];

					int bytesRead = COPY_SIZE;
					byte[] buffers = new byte[COPY_SIZE];
					using (var outputStream = new MemoryStream(buffer, true))
					{
						int previousProgress = 0;
						while (true)
						{
							bytesRead = stream.Read(buffers, 0, buffers.Length);
							if (bytesRead <= 0)
							{
								break;
							}

							//Write the bytes into the output buffer
							outputStream.Write(buffers, 0, bytesRead);

							//Track the progress
							if (worker.WorkerReportsProgress)
							{
								// Percent read against the total size, as in the save loop.
								int progress = (int)(stream.Position * 100f / buffer.Length);
								if (progress != previousProgress)
								{
									previousProgress = progress;
									worker.ReportProgress(progress);
								}
							}

							//Check if it has a cancellation request
							if (worker.CancellationPending)
							{
								//Close the stream
								stream.Close();
								outputStream.Close();

								throw new OperationCanceledException("Operation Canceled");
							}
						}

						outputStream.Close();
					}

					stream.Close();
				}

				eventArg.Result = new QJThreadHelper.Response(QJThreadHelper.ResultCode.Succeed, buffer);
			}
			catch (OperationCanceledException ex)
			{
				Debug.LogErrorFormat("Saving File canceled for: {0}\nError Message: {1}\n", path, ex.Message);
				eventArg.Result = new QJThreadHelper.Response(QJThreadHelper.ResultCode.Canceled, ex);
			}
			catch (Exception ex)
			{
				Debug.LogErrorFormat("Saving File Error for: {0}\nError Message: {1}\n", path, ex.Message);
				eventArg.Result = new QJThreadHelper.Response(QJThreadHelper.ResultCode.Error, ex);
			}
		}

		/// <summary>
		/// Delete specific directory in the specific path within the application base
		/// directory path
		/// </summary>
		/// <param name="path"> The path to directory that should be removed </param>
		public static void DeleteDirectory(string path)
		{
			//Path must start from the base directory
			if (path[0] != '\\' && path[0] != '/')
			{
				path = "/" + path;
			}
			path = Application.persistentDataPath + path;

			if (!Directory.Exists(path))
			{
				return;
			}

			//Run the delete on background so the main thread does not freeze
			QJThreadHelper.StartTask(BackgroundDeleteDirectory, path);
		}

		/// <summary>
		/// The background process to delete the specific folder.
		/// </summary>
		/// <param name="sender"> The parameter of backgroundworker.  </param>
		/// <param name="eventArg"> The arguments needed for completing the task.  </param>
		private static void BackgroundDeleteDirectory(object sender, DoWorkEventArgs eventArg)
		{
			string path = string.Empty;
			try
			{
				path = eventArg.Argument as string;
			}
			catch (Exception ex)
			{
				Debug.LogError("Delete Directory Error: " + ex.Message);
				return;
			}

			// The folder and everything in it are removed recursively.
			Directory.Delete(path, true);
		}
		#endregion

	}
}
