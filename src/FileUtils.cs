/*
 * Static helpers for file system work: writing, copying, moving and deleting files and folder
 * trees, splitting paths into names and extensions, and listing a type's fields by reflection.
 * copyDirectory walks a tree and calls copyFile for each folder. Both filter files by the result
 * of getFileExtend.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using UnityEngine;

public class FileUtils {
		 public delegate void fileCallBack(string path);

		public static bool isExist(string path) {
				return File.Exists(path);
		}

		public static void createFile(string path,string content) {
				// FileMode.Create truncates an existing file, so content replaces whatever was
				// there.
				FileStream fs = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				StreamWriter sw = new StreamWriter(fs);
				//开始写入
				sw.Write(content);
				//清空缓冲区
				sw.Close();
				//关闭流
				sw.Dispose();
		}

		public static void createFileIfNone(string folderPath,string fileName,string content) {
			Directory.CreateDirectory(folderPath);
			// The path is joined without a separator, so folderPath must end with one: "Data/" and
			// "a.txt" give "Data/a.txt". An existing file is left unchanged.
			string path = folderPath + fileName;
			if(File.Exists(path))return;
			 createFile(path,content);
		}

		public static void deleteFile(string path) {
				FileInfo fi = new FileInfo(path);
				if(File.Exists(path)){
						File.Delete(path);
				}
				// The path is also removed as a folder, with everything under it.
				if(Directory.Exists(path)) {
						Directory.Delete(path,true);
				}
		}

		public static  void creatBinaryFile(string path, byte[] info,int length = int.MaxValue) {
				FileInfo t = new FileInfo(path);
				System.IO.Stream fs;
				if (!t.Exists)
				{
						fs = t.Create();
				}
				else
				{
						t.Delete();
						fs = t.Create();
				}
				// The default length means the whole array. A smaller length writes only that many
				// leading bytes.
				if(length == int.MaxValue)length = info.Length;
				fs.Write(info, 0, length);
				//关闭流
				fs.Close();
				fs.Dispose();
		}

		/// <summary>
		/// 执行一个回调去处理所有的指定的文件夹下的文件夹（包括子文件夹）
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="callBack">Call back.</param>
		public static void doAllSubDirtories(string path,fileCallBack callBack) {
				// Visits the folder itself before its subfolders, each as a full path, recursing
				// depth first.
				string pfullName = Path.GetFullPath(path);
				if (callBack != null) {
						 callBack (pfullName);
				}
				string[] subDir = Directory.GetDirectories(pfullName);

				foreach (var d in subDir){
						doAllSubDirtories (d,callBack);
				}
		}


		public static void copyDirectory(string sourceDirectory, string destDirectory,
				IList<string> ignoreExtend, IList<string> onlyFileExtend,IList<string> ignoreDirectoryFullPath)
		{
				// One trailing separator is trimmed so that Substring(sourceDirectory.Length + 1)
				// below yields just the child name.
				if (sourceDirectory.EndsWith("/") || sourceDirectory.EndsWith("\\"))
						sourceDirectory = sourceDirectory.Substring(0, sourceDirectory.Length - 1);
				if (destDirectory.EndsWith("/") || destDirectory.EndsWith("\\"))
						destDirectory = destDirectory.Substring(0, destDirectory.Length - 1);

				if (!Directory.Exists(sourceDirectory))
				{
						// A missing source is created and the copy stops there, leaving the
						// destination untouched.
						Directory.CreateDirectory(sourceDirectory);
						Debug.LogWarning("source directory is not exit :" + sourceDirectory);

						return;
				}

				if (!Directory.Exists(destDirectory))
						Directory.CreateDirectory(destDirectory);

				copyFile(sourceDirectory, destDirectory, ignoreExtend, onlyFileExtend);

				string[] subDir = Directory.GetDirectories(sourceDirectory);

				foreach (var d in subDir) {
						string dirFullName = Path.GetFullPath (d);
						// Skipped folders are matched by full path from Path.GetFullPath, so
						// entries must be given in that form.
						if(ignoreDirectoryFullPath !=null && ignoreDirectoryFullPath.Contains (dirFullName)) {
								continue;
						}
						string destSubDir = destDirectory + @"\" + d.Substring (sourceDirectory.Length + 1);
						copyDirectory (d, destSubDir,ignoreExtend,onlyFileExtend,ignoreDirectoryFullPath);
				}
		}

		public static void copyFile(string sourceDirectory,string destDirectory,
				IList<string> ignoreExtend,IList<string> onlyFileExtend) {


				string[] files = Directory.GetFiles(sourceDirectory);

				foreach (var f in files)
				{
						// Extensions are compared without the dot and with case: "a.PNG" gives
						// "PNG", which does not match "png". A null onlyFileExtend allows every
						// extension that is not ignored.
						if(ignoreExtend != null && ignoreExtend.Contains (FileUtils.getFileExtend (f))) {
								continue;
						}

						if(onlyFileExtend != null && !onlyFileExtend.Contains (FileUtils.getFileExtend (f))) {
								continue;
						}
						string destFile = destDirectory + @"\" + f.Substring(sourceDirectory.Length + 1);
						if (File.Exists (destFile)) {
								File.Copy (f, destFile, true);
						} else {
								File.Copy(f, destFile);
						}
				}
		}

		public static string getFileExtend(string fname) {
				string result = string.Empty;
				// Takes the text after the last dot: "a.tar.gz" gives "gz", and a name with no dot
				// gives an empty string.
				int len=fname.LastIndexOf (".");
				if (len >= 0) {
						result = fname.Substring(len + 1);
				}
				return result;
		}

		public static string getFileNameWithoutExtend(string path) {
				// A backslash is preferred. Forward slashes are searched only when no backslash is
				// present.
				int s = path.LastIndexOf ("\\");
				if (s < 0)  {
						s = path.LastIndexOf ("/");
				}

				int len = path.LastIndexOf (".");
				// A dot before the last separator is not an extension. For "dir/a.b/file", s is 7
				// and the dot is at 5, so "file" is returned whole.
				if (len <= s) {
						len = path.Length;
				}
				return path.Substring (s + 1 ,len - s - 1);
		} 

		public static string getFileNameWithExtend(string path) {
				int s = path.LastIndexOf ("\\");
				if (s < 0)  {
						s = path.LastIndexOf ("/");
				}
				return path.Substring (s + 1);
		}

		public static void deleAllFileExtend(DirectoryInfo dInfo, IList<string> extends) {
				FileInfo[] fs = dInfo.GetFiles ();
				for(int i = 0;i < fs.Length; i++) {
						// A null extends list deletes every file. Folders themselves are kept at
						// every level.
						if(extends != null && !extends.Contains (getFileExtend (fs[i].Name))) continue;

						fs [i].Delete ();
				}

				DirectoryInfo[] ds = dInfo.GetDirectories ();
				for(int i = 0; i < ds.Length; i++) {
						deleAllFileExtend (ds [i],extends);
				}
		}

		public static Type getType(string typeName) {
				return  Type.GetType (typeName);
		}

		public static FieldInfo getFieldInfo(Type type,string fieldInfo) {
				 return type.GetField (fieldInfo);
		}

		//获取某个类型的所有Fields
		public static List<string> getAllFieldInfo(string typeName) {
				Type type = getType (typeName);
				// Type.GetType returns null for a name it cannot resolve, and that case yields
				// null here.
				if (type == null) {
						Debug.Log (" 没有对应的类型");
						return null;
				}
				FieldInfo[] fields = type.GetFields ();
				if (fields == null)
						return null;
				List<string> result = new List<string> ();
				for (int i = 0; i < fields.Length; i++) {
						result.Add(fields[i].Name);
				}
				return result;
		}

		public static void createFileForce(byte[] data,string path) {
				var dirPath = Path.GetDirectoryName (path);
				if(!Directory.Exists (dirPath)) {
						Directory.CreateDirectory (dirPath);
				}		
				// Any existing file is removed first, after a missing parent folder is created.
				if(File.Exists (path)) {
						File.Delete (path);
				}
				File.WriteAllBytes (path, data);
		}

		/// <summary>
		/// Returns false without changing anything when the source is missing. An existing
		/// destination is replaced.
		/// </summary>
		public static  bool moveFileForce(string sourcePath,string desPath) {
				if(!File.Exists (sourcePath)) {
						return false;
				}
				var dirPath = Path.GetDirectoryName (desPath);
				MyLog.LogNormal (dirPath);
				if(!Directory.Exists (dirPath)) {
						Directory.CreateDirectory (dirPath);
				}
				if(File.Exists (desPath)) {
						File.Delete (desPath);
				}
				File.Move (sourcePath, desPath);
				return true;
		}

	public static bool moveDiretoryForce(string sourcePath,string desPath) {
		// The destination tree is deleted recursively before the move. The result is true whenever
		// no exception is thrown.
		if(Directory.Exists (desPath)) {
				Directory.Delete (desPath,true);
		}
		Directory.Move (sourcePath, desPath);
		return true;
	}

		/// <summary>
		/// Deles the file force.
		/// </summary>
		/// <returns>返回当前文件是否删除成功，如果是文件不存在，也直接返回为真</returns>
		/// <param name="path">Path.</param>
		public static bool deleFileForce(string path) {
				// A missing file counts as success. Only an exception from the delete yields
				// false.
				try {
						if(File.Exists (path)){
								File.Delete (path);
						}
				} catch (System.Exception e) {
						MyLog.LogExption (e);
						return false;
				}
				return true;
		}
}
