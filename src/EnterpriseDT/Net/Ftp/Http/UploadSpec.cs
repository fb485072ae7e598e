/*
 * Holds one file to upload as its bytes, the file name it is sent under and the form field it
 * belongs to. The first constructor takes all three as given. The path constructor reads the whole
 * file into memory and keeps only the last segment of the path as the file name. Nothing checks
 * the values, so any of them can be null.
 */
#pragma warning disable 1591

namespace EnterpriseDT.Net.Ftp.Http
{
    /// <summary>
    /// The contents, file name and form field name of a file to upload.
    /// </summary>
    public struct UploadSpec
    {
        /// <summary>
        /// The whole file body, held in memory; the path constructor sizes it from the file's
        /// length when the file is opened.
        /// </summary>
        private byte[] contents;
        private string fileName;
        private string fieldName;

        public byte[] Contents
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return contents; 
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                contents = value; 
            }
        }

        public string FileName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return fileName; 
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                fileName = value; 
            }
        }

        public string FieldName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return fieldName; 
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                fieldName = value; 
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UploadSpec(byte[] contents, string fileName, string fieldName)
        {
            this.contents = contents;
            this.fileName = fileName;
            this.fieldName = fieldName;
        }

        /// <summary>
        /// FileMode.Open with read access throws if the file does not exist, so no spec is built
        /// for a missing path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UploadSpec(string pathname, string fieldName)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(pathname, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                // An empty file gives a zero-length array here, not null.
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, bytes.Length);
                this.contents = bytes;
            }
            // For example, a path ending in "\data\report.txt" gives "report.txt", so no directory
            // part is sent.
            this.fileName = System.IO.Path.GetFileName(pathname);
            this.fieldName = fieldName;
        }
    }
}
#pragma warning restore 1591
