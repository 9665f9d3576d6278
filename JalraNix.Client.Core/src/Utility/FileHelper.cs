/*
 * Copies bundled app content into local file storage through the MvvmCross file and resource
 * plugins. CopyJsonFromAssetsToLocal walks the names in FileModelMap.Map and calls
 * CopyResourceFileToStorage for each. That method checks that the resource exists under Content/,
 * creates the target folder and streams the resource into a file with the same relative name.
 * CopyStreamToStorageFile writes any stream to storage and replaces an existing file. Both routes
 * copy through CopyStream, and on Windows Store the paths are switched to backslashes.
 */
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Plugins.File;
using System;
using System.Collections.Generic;
using System.IO;
using JalraNix.Client.Core.Services;
using JalraNix.Shared;

namespace JalraNix.Client.Core.Utility
{
    public class FileHelper
    {
        public static void CopyResourceFileToStorage(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return;

            var IsPlatformWS = Mvx.Resolve<IPlatformService>().Platform == OS.WinStore;

            var resourceLoader = Mvx.Resolve<IMvxResourceLoader>();

            // The name is lowercased before both the resource lookup and the write.
            fileName = fileName.ToLower();
            fileName = IsPlatformWS ? fileName.Replace("/", "\\") : fileName;

            var path = "Content/" + fileName;
            path = IsPlatformWS ? path.Replace("/", "\\") : path;

            JalraNixTrace.Trace("--> In CopyResourceFileToStorage, path is: "+path);

            if (!resourceLoader.ResourceExists(path))
            {
                JalraNixTrace.Trace("!!!! Asset not found: " + path);
                return;
            }

            var fileService = Mvx.Resolve<IMvxFileStore>();
            if (fileName.Contains("/") || fileName.Contains("\\"))
            {
                // The folder is everything before the last slash, so "team/abc/json/topics.json"
                // gives "team/abc/json"; the -1 fallback is not reached here, since a slash was
                // just found.
                var lastSlash = fileName.LastIndexOfAny(new[] { '\\', '/' });
                lastSlash = lastSlash == -1 ? fileName.Length : lastSlash;
                var file = fileName.Substring(0, lastSlash);
                file = IsPlatformWS ? file.Replace("/", "\\") : file;

                fileService.EnsureFolderExists(file);
            }
            // The copy runs inside the callback while the resource stream is open.
            resourceLoader.GetResourceStream(path, inputStream => {

                var filePath = fileService.NativePath(fileName.ToLower());
                filePath = IsPlatformWS ? filePath.Replace("/", "\\") : filePath;
                JalraNixTrace.Trace(string.Format(">>>>>>>>>>>>> copying {0} to: {1}", fileName, filePath));

                fileService.WriteFile(filePath, outputStream => CopyStream(inputStream, outputStream));
            });
        }

        public static void EnsureFolderExists(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            var fileService = Mvx.Resolve<IMvxFileStore>();
            path = fileService.NativePath(path);
            fileService.EnsureFolderExists(path);
            JalraNixTrace.Trace("Ensure Folder: " + path);
        }

        public static void CopyStreamToStorageFile(Stream inputStream, string fileName)
        {
            var IsPlatformWS = Mvx.Resolve<IPlatformService>().Platform == OS.WinStore;
            var fileService = Mvx.Resolve<IMvxFileStore>();

            var filePath = fileService.NativePath(fileName);
            filePath = IsPlatformWS ? fileName.Replace("/", "\\") : filePath;

            // An existing file is deleted before writing; the parent folder is only ensured when
            // no file was there.
            if (fileService.Exists(filePath))
            {
                JalraNixTrace.Trace("Deleting:" + filePath);
                fileService.DeleteFile(filePath);
            }
            else if (filePath.Contains("/") || filePath.Contains("\\"))
            {
                JalraNixTrace.Trace("File doest not exist ... "+filePath);
                var lastSlash = filePath.LastIndexOfAny(new[] { '\\', '/' });
                lastSlash = lastSlash == -1 ? filePath.Length : lastSlash;
                EnsureFolderExists(filePath.Substring(0, lastSlash));
            }
            JalraNixTrace.Trace(" writing:" + filePath);

            fileService.WriteFile(filePath, outputStream => CopyStream(inputStream, outputStream));
        }

        public static void CopyStream(Stream input, Stream output)
        {
            // Only output is disposed here, and input stays with the caller. Data moves in 32 KB
            // chunks until Read returns 0.
            using (output)
            {
                var buffer = new byte[32 * 1024];
                int bytesRead;
                while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, bytesRead);
                }
            }
        }

        public static void CopyJsonFromAssetsToLocal()
        {
            // This folder matches the one JsonDataService reads only if Settings.AppShortCode and
            // CurrentSettings.AppShortCode agree.
            var initialPath = "team/" + Settings.AppShortCode.ToLower() + "/json/";
            var path = initialPath;
            // Each key of FileModelMap.Map names one JSON file, and the mapped type is not used
            // here.
            foreach (KeyValuePair<string, Type> entry in FileModelMap.Map)
            {
                path = initialPath+ entry.Key + ".json";
                
                JalraNixTrace.Trace("--> In CopyJsonFromAssetsToLocalSetting, jsonPath is: " + path);

                CopyResourceFileToStorage(path);
            }
        }
    }
}
