/*
 * Packs a folder tree into a zip archive with SharpZipLib, unpacks archives into a folder, and
 * tests whether an archive can be read through. The first ZipFiles overload walks the folder with
 * the recursive GenerateFileList, and the second takes a file list from the caller. Both strip the
 * parent folder's path so that entry names begin with the folder's own name, and both write at the
 * highest compression level with an optional password. UnZipFiles and UnZipFilesOrizin run the
 * same steps and pass each entry name through GetExtractPath before writing. Failures inside the
 * main loops come back as false, but steps before the try blocks, such as creating or opening the
 * archive file, can still throw.
 */
using System;
using System.Collections;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ALVIRIO.Common.Util
{
    /// <summary>
    /// The class holds no state: every member is static and works only on its arguments and the
    /// file system.
    /// </summary>
    public class ZipManager
    {                                        
        /// <summary>
        /// Returns false without touching anything if targetFolderPath does not exist. Otherwise it
        /// replaces any existing zipFilePath, writes the archive, and deletes the source folder
        /// only when isDeleteFolder is set and every entry was written.
        /// </summary>
        public static bool ZipFiles(string targetFolderPath, string zipFilePath, string password, bool isDeleteFolder)                                        
        {
            bool blnResult = false;                                            
            if ( !Directory.Exists(targetFolderPath) )			//해당 폴더가 없을경우 return false						
                return blnResult;                                                                                  
            else            
            {                                                                
                if ( File.Exists(zipFilePath) )					// 이미 같은 이름의 ZipFile이 있을경우 삭제
                    File.Delete(zipFilePath);                                                                
                                                                
                // targetFolderPath 에 있는 파일을 리스트 형태로 받아옴                                            
                ArrayList fileList = Util.ZipManager.GenerateFileList(targetFolderPath);                        
                // For targetFolderPath C:\data\exam the parent is C:\data, which is 7 characters,
                // so trimIndex is 8 and C:\data\exam\a.txt becomes the entry exam\a.txt. The
                // parent is taken from a full path, so the count lines up when targetFolderPath is
                // absolute, which is the same form GetFiles then returns.
                int trimIndex = Directory.GetParent(targetFolderPath).ToString().Length + 1;
                /*                                                                
                 * trimIndex - 만들어질 압축파일에서 제외되어져 생성되어질 디렉토리 명을 위해
                 * GetParent 는 c:/test일 경우 c:// 형식으로
                 * ToString()을 통해 String형식으로 변환후 Length+1하여 targetfolderPath 에서 시작하는 파일들만 리스트에 넣음
                 */

                FileStream fs;
                byte[] buffer;

                string fullZipFilePath= zipFilePath;


                // The archive file is created before the try block, so if File.Create fails the
                // exception goes to the caller instead of becoming a false result.
                ZipOutputStream s=new ZipOutputStream(File.Create(fullZipFilePath));    
                try
                {        
                    // A null or empty password leaves the entries unencrypted.
                    if ( password!= null && password!=String.Empty)
                        s.Password= password;                                        
				
                    // SharpZipLib levels run from 0 to 9, and 9 gives the smallest output at the
                    // highest CPU cost.
                    s.SetLevel(9);					//압축률                              
                    foreach (string file in fileList)                	                
                    {                    
                        // 폴더일 경우 default로 예약된 간헐적인 파일 처리
                        ZipEntry entry=new ZipEntry(file.Remove(0,trimIndex));	                                                
                        // Every path gets an entry, including the names ending in '/' that
                        // GenerateFileList adds for empty folders. Those become directory entries
                        // with no data, because the check below skips reading them.
                        s.PutNextEntry(entry);                                                
                        if ( !file.EndsWith("/") )
                        {
                            // Each file is read whole into one array sized to its length, so
                            // memory use for each file equals that file's size.
                            using (fs=File.OpenRead(file))
                            {
                                buffer=new byte[fs.Length];
                                fs.Read(buffer,0,buffer.Length);
                                s.Write(buffer,0,buffer.Length);
                            }
                        }                                                                                                
                    }                    
                    // This line is reached only if every entry was written without an exception.
                    blnResult= true;                                           
                }
                catch
                {
                    // The stream is finished and closed before the delete because it still holds
                    // zipFilePath open.
                    blnResult= false;
                    s.Finish();
                    s.Close();
                    if ( File.Exists(fullZipFilePath) )                    
                        File.Delete(fullZipFilePath);
                }
                finally
                {
                    // Finish writes the zip's central directory, and without it the archive could
                    // not be read.
                    s.Finish();
                    s.Close();                    
                }

                // 압축시 폴더 삭제 여부 (압축에 실패하면 폴더를 남긴다)
                if ( isDeleteFolder && blnResult )
                {
                    // Errors while deleting the folder are swallowed, so the method can return
                    // true with the folder, or part of it, still on disk.
                    try
                    {                                            
                        Directory.Delete(targetFolderPath, true);
                    }
                    catch
                    {
                    }
                }                                
            }                            
            return blnResult;  
        }


        /// <summary>
        /// Follows the same steps as the overload above, but the entries come from targetFiles
        /// instead of a walk of the folder. Each item must be a full path that starts with the
        /// parent of targetFolderPath plus a separator, because trimIndex characters are cut from
        /// every name. An item ending in '/' is stored as an empty directory entry and no file is
        /// opened for it. targetFolderPath must still exist, although it is used only for that
        /// check, the trim length and the optional delete.
        /// </summary>
        public static bool ZipFiles(string targetFolderPath, ArrayList targetFiles, string zipFilePath, string password, bool isDeleteFolder)                                        
        {
            bool blnResult = false;                                            
            if ( !Directory.Exists(targetFolderPath) )						
                return blnResult;                                                                                  
            else            
            {                                                                
                if ( File.Exists(zipFilePath) )					// 이미 같은 이름의 ZipFile이 있을경우 삭제
                    File.Delete(zipFilePath);                                                                
                                                                
                ArrayList fileList = targetFiles;                        
                int trimIndex = Directory.GetParent(targetFolderPath).ToString().Length + 1;
                /*                                                                
                 * trimIndex - 만들어질 압축파일에서 제외되어져 생성되어질 디렉토리 명을 위해
                 * GetParent 는 c:/test일 경우 c:// 형식으로
                 * ToString()을 통해 String형식으로 변환후 Length+1하여 targetfolderPath 에서 시작하는 파일들만 리스트에 넣음
                 */

                FileStream fs;
                byte[] buffer;

                string fullZipFilePath= zipFilePath;


                ZipOutputStream s=new ZipOutputStream(File.Create(fullZipFilePath));    
                try
                {        
                    if ( password!= null && password!=String.Empty)
                        s.Password= password;                                        
				
                    s.SetLevel(9);					//압축률                              
                    foreach (string file in fileList)                	                
                    {                    
                        // 폴더일 경우 default로 예약된 간헐적인 파일 처리
                        ZipEntry entry=new ZipEntry(file.Remove(0,trimIndex));	                                                
                        s.PutNextEntry(entry);                                                
                        if ( !file.EndsWith("/") )
                        {
                            using (fs=File.OpenRead(file))
                            {
                                buffer=new byte[fs.Length];
                                fs.Read(buffer,0,buffer.Length);
                                s.Write(buffer,0,buffer.Length);
                            }
                        }                                                                                                
                    }                    
                    blnResult= true;                                           
                }
                catch
                {
                    blnResult= false;
                    s.Finish();
                    s.Close();
                    if ( File.Exists(fullZipFilePath) )                    
                        File.Delete(fullZipFilePath);
                }
                finally
                {
                    s.Finish();
                    s.Close();                    
                }

                // 압축시 폴더 삭제 여부 (압축에 실패하면 폴더를 남긴다)
                if ( isDeleteFolder && blnResult )
                {
                    try
                    {                                            
                        Directory.Delete(targetFolderPath, true);
                    }
                    catch
                    {
                    }
                }                                

            }                            
            return blnResult;  
        }

        // targetFolderPath 에 있는 파일을 리스트 형태로 받아오는 메소드
        private static ArrayList GenerateFileList(string Dir)
        {                                    
            // Builds the list depth-first: the folder's own files come first, then each
            // subfolder's list in turn. A folder with no files and no subfolders is recorded as
            // its path plus '/', which ZipFiles turns into a directory entry, while a folder with
            // subfolders but no files adds nothing for itself. For example, exam holding a.txt and
            // sub\empty gives exam\a.txt and exam\sub\empty/.
            ArrayList fileList= new ArrayList();            
            bool flagEmpty= true;                                        

            // targetFolderPath에 있는 File을 리스트에 넣음
            foreach (string file in Directory.GetFiles(Dir))                                            
            {
                fileList.Add(file);                                
                flagEmpty= false;
            }

            // 빈 폴더일 경우 폴더명 뒤에 '/'를 붙여 넣음
            if ( flagEmpty )
                if ( Directory.GetDirectories(Dir).Length == 0 )	// Empty folder
                    fileList.Add(Dir+'/');							// Empty folder

            // 하위 Directory에 있는 파일을 리스트에 넣음
            foreach (string subDir in Directory.GetDirectories(Dir))                                                
                foreach (object obj in Util.ZipManager.GenerateFileList(subDir))                
                    fileList.Add(obj);
							 
            return fileList;                
        }

        // 압축 항목의 경로가 대상 폴더 안에 있는지 확인한 뒤 생성할 경로를 돌려줌
        private static string GetExtractPath(string baseFolder, string entryName)
        {
            // Joins the two by plain concatenation, so baseFolder must end with a separator:
            // C:\out\ plus exam/a.txt gives C:\out\exam/a.txt.
            string targetPath = baseFolder + entryName;
            string fullBase;
            // With no baseFolder the current directory is used, trimmed of any trailing separator
            // and given exactly one. That way the prefix test cannot match a sibling folder whose
            // name merely starts the same way.
            if ( string.IsNullOrEmpty(baseFolder) )
                fullBase = Path.GetFullPath(".").TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            else
                fullBase = Path.GetFullPath(baseFolder);
            // GetFullPath collapses .. segments, so an entry such as ..\x.txt under C:\out\
            // resolves to C:\x.txt and fails the prefix test below.
            string fullTarget = Path.GetFullPath(targetPath);

            // Rooted names are rejected outright, and the prefix check ignores case as Windows
            // paths do. The unzip methods catch the thrown IOException and then return false.
            if ( Path.IsPathRooted(entryName) || !fullTarget.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase) )
                throw new IOException("Zip entry is outside the target folder: " + entryName);

            // Returns the joined path, not the normalised one, and File.Create uses it as the
            // target location.
            return targetPath;
        }

        /// <summary>
        /// Returns false if zipFilePath is missing. Entries are written in archive order, so when
        /// one fails, through a rejected path or a read error, the entries before it stay on disk
        /// and the result is false.
        /// </summary>
        public static bool UnZipFiles(string zipFilePath, string unZipTargetFolderPath, string password, bool isDeleteZipFile)                                        
        {                            
            bool blnResult = false;                                            
            if ( File.Exists(zipFilePath) )						
            {   
                // The archive is opened before the try block, so a file that cannot be opened
                // throws to the caller instead of returning false.
                ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath));
                if ( password != null && password != string.Empty )
                    s.Password= password;

                try 
                {
                    ZipEntry entry;
                    string directoryName;
                    string fileName;

                    while ( (entry=s.GetNextEntry())!=null ) 
                    {
                        // The name is checked before any folder or file is created for the entry,
                        // so a rejected name writes nothing.
                        string targetPath= GetExtractPath(unZipTargetFolderPath, entry.Name);
                        // For exam/a.txt the folder part is exam and the file part is a.txt. For a
                        // directory entry exam/ the file part is empty, so only the folder is
                        // created. A top-level file has an empty folder part, and CreateDirectory
                        // then just makes sure the target folder itself exists.
                        directoryName= Path.GetDirectoryName(entry.Name);                        
                        fileName= Path.GetFileName(entry.Name);
                                         
                        // 폴더 생성
                        Directory.CreateDirectory(unZipTargetFolderPath+directoryName);
						
                        // 파일 생성 ( 폴더 항목은 넘어감 )
                        if ( fileName != String.Empty ) 
                        {     
                            // File.Create overwrites any file already at targetPath.
                            using (FileStream streamWriter= File.Create(targetPath))
                            {
                                int size= 2048;
                                byte[] data= new byte[2048];                            
                                // Copies in 2048-byte chunks. Read returns 0 at the end of the
                                // current entry, which ends the loop before the next GetNextEntry.
                                while ( true ) 
                                {   
                                    size= s.Read(data, 0, data.Length);
                                    if ( size > 0 )                                                                                         
                                        streamWriter.Write(data, 0, size);                                                                
                                    else
                                        break;
                                }                            
                            }
                        }        
                    }
                    blnResult= true;
                }                
                catch
                {
                    // Any exception lands here and is not rethrown, including the IOException from
                    // GetExtractPath.
                    blnResult= false;
                }

                finally 
                {
                    s.Close();
                }

                // 압축해제 후 원본파일 삭제
                if ( isDeleteZipFile ) 
                {                
                    // The archive is deleted whenever isDeleteZipFile is true, whether or not
                    // extraction succeeded, and a failed delete is ignored.
                    try
                    {
                        File.Delete(zipFilePath);
                    }
                    catch
                    {
                    }
                }                    

            }                            
            return blnResult;  
        }

        /// <summary>
        /// Performs the same steps as UnZipFiles, including the GetExtractPath check, the chunked
        /// copy and the optional delete of the archive.
        /// </summary>
        public static bool UnZipFilesOrizin(string zipFilePath, string unZipTargetFolderPath, string password, bool isDeleteZipFile)                                        
        {                            
            bool blnResult = false;                                            
            if ( File.Exists(zipFilePath) )						
            {   
                ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath));
                if ( password != null && password != string.Empty )
                    s.Password= password;

                try 
                {
                    ZipEntry entry;
                    string directoryName;
                    string fileName;

                    while ( (entry=s.GetNextEntry())!=null ) 
                    {
                        string targetPath= GetExtractPath(unZipTargetFolderPath, entry.Name);
                        directoryName= Path.GetDirectoryName(entry.Name);                        
                        fileName= Path.GetFileName(entry.Name);
                                         
                        // 폴더 생성
                        Directory.CreateDirectory(unZipTargetFolderPath+directoryName);
						
                        // 파일 생성 ( 폴더 항목은 넘어감 )
                        if ( fileName != String.Empty ) 
                        {     
                            using (FileStream streamWriter= File.Create(targetPath))
                            {
                                int size= 2048;
                                byte[] data= new byte[2048];                            
                                while ( true ) 
                                {   
                                    size= s.Read(data, 0, data.Length);
                                    if ( size > 0 )                                                                                         
                                        streamWriter.Write(data, 0, size);                                                                
                                    else
                                        break;
                                }                            
                            }
                        }        
                    }
                    blnResult= true;
                }                
                catch
                {
                    blnResult= false;
                }

                finally 
                {
                    s.Close();
                }

                // 압축해제 후 원본파일 삭제
                if ( isDeleteZipFile ) 
                {                
                    try
                    {
                        File.Delete(zipFilePath);
                    }
                    catch
                    {
                    }
                }                    

            }                            
            return blnResult;  
        }

        /// <summary>
        /// Returns true when zipFilePath does not exist, because the result starts as true and only
        /// an exception while reading entries clears it.
        /// </summary>
        public static bool GTQZipFilesCheck(string zipFilePath, string password, bool isDeleteZipFile)                                        
        {                            
            bool blnResult = true;                                            
            if ( File.Exists(zipFilePath) )						
            {   
                ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath));
                if ( password != null && password != string.Empty )
                    s.Password= password;

                try 
                {
                    ZipEntry entry;
                    // Moving to the next entry advances the stream past the previous one. The loop
                    // body is empty because the only thing that matters is whether this walk
                    // throws.
                    while ( (entry=s.GetNextEntry())!=null ) 
                    {
                    }   
                }                
                catch
                {
                    // Any exception during the walk, such as one raised by damaged data, makes the
                    // check fail.
                    blnResult= false;
                }

                finally 
                {
                    s.Close();
                }

            }                            
            return blnResult;  
        }
    }    
}
