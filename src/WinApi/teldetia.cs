#pragma warning disable 1591

namespace WinApi
{
    [System.AttributeUsage (System.AttributeTargets.Field)]
    internal class WinApiDataTypeAttribute : System.Attribute
    {
        #region Fields

        private WinApiDataType dataType;

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WinApiDataTypeAttribute (WinApiDataType type)
        {
            dataType = type;            
        }

        #endregion

        #region Properties

        public WinApiDataType Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return dataType; 
            }
        }

        #endregion    

        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public int GetSize()
        {
            // Pointer-sized processes of 4 bytes use each type's native width. Otherwise every
            // type, including int, reports 8.
            if (System.IntPtr.Size == 4)
                return GetNativeSize();
            return 8;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public int GetNativeSize()
        {
            // The widths here are the 32-bit sizes. fileTime is the only 8-byte type and is read
            // as a long.
            switch (dataType)
            {
                case WinApiDataType.@int: return 4;
                case WinApiDataType.fileTime: return 8;
                case WinApiDataType.pointer: return 4;
                case WinApiDataType.handle: return 4;
                case WinApiDataType.hwnd: return 4;
                default: throw new System.ApplicationException("Unknown WinAPIDataType: " + dataType);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ConvertFromInt(int value)
        {
            switch (dataType)
            {
                case WinApiDataType.@int: return value;
                // A FILETIME is 8 bytes, so ReadValue only ever reaches the fileTime case through
                // ConvertFromLong.
                case WinApiDataType.fileTime: throw new System.ApplicationException("Cannot convert an int to a FILETIME");
                case WinApiDataType.pointer: return new System.IntPtr(value);
                case WinApiDataType.handle: return new System.IntPtr(value);
                case WinApiDataType.hwnd: return new System.IntPtr(value);
                default: throw new System.ApplicationException("Unknown WinAPIDataType: " + dataType);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ConvertFromLong(long value)
        {
            switch (dataType)
            {
                // The cast keeps only the low 32 bits, so 0x1_0000_0005 becomes 5.
                case WinApiDataType.@int: return (int) value;
                case WinApiDataType.fileTime: return value;
                // The long is cut to 32 bits before it becomes an IntPtr, so values above
                // int.MaxValue do not survive as pointers.
                case WinApiDataType.pointer: return new System.IntPtr((int)value);
                case WinApiDataType.handle: return new System.IntPtr((int)value);
                case WinApiDataType.hwnd: return new System.IntPtr((int)value);
                default: throw new System.ApplicationException("Unknown WinAPIDataType: " + dataType);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ReadValue(System.IntPtr pointer, int offset)
        {
            // The read width comes from GetNativeSize, not GetSize, so a pointer, handle or hwnd
            // field always reads 4 bytes here even when GetSize reports an 8-byte slot.
            switch (GetNativeSize())
            {
                case 4: return ConvertFromInt(System.Runtime.InteropServices.Marshal.ReadInt32(pointer, offset));
                case 8: return ConvertFromLong(System.Runtime.InteropServices.Marshal.ReadInt64(pointer, offset));
                default: throw new System.ApplicationException("Unhandled WinAPIDataType size: " + GetNativeSize());
            }
        }

        #endregion
    }
}
namespace NativeMarshalling
{
    internal class NativeStructReader
    {
        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object ReadStruct(System.IntPtr pointer, System.Type type)
        {
            // The type needs a public parameterless constructor, or Activator throws before
            // anything is read.
            object result = System.Activator.CreateInstance(type);
            int offset = 0;
            // Fields are read in the order reflection returns them and are packed with no padding,
            // so the target type must declare its fields in the same order as the native layout.
            foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                // A public instance field without the attribute aborts the whole read with an
                // ApplicationException, so no partial object is ever returned.
                WinApi.WinApiDataTypeAttribute attribute = GetDataTypeAttribute(field, type);

                field.SetValue(result, attribute.ReadValue(pointer, offset));
                // Each field advances the offset by GetSize, so on a 64-bit process every field
                // takes an 8-byte slot, while on 32-bit it takes its native width. For example, an
                // int followed by a fileTime puts the second field at offset 4 on 32-bit and at
                // offset 8 on 64-bit.
                offset += attribute.GetSize();
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static WinApi.WinApiDataTypeAttribute GetDataTypeAttribute(System.Reflection.FieldInfo field, System.Type type)
        {
            // Inherited attributes are ignored, and only the first match is used when several are
            // present.
            object[] attributes = field.GetCustomAttributes(typeof(WinApi.WinApiDataTypeAttribute), false);
            if (attributes == null || attributes.Length == 0)
                throw new System.ApplicationException("Missing WinAPIDataType attribute for type: " + type.FullName);
            return (WinApi.WinApiDataTypeAttribute) attributes[0];
        }
        #endregion
    }
}

namespace EnterpriseDT.Net.Ftp.Ssh
{
    /// <summary>
    /// A pair of strings representing a prompt and a designated response, used to
    /// respond automatically to log in prompts.
    /// </summary>

    public class SSHAuthPrompt
    {
        #region Fields

        /// <summary> The prompt we are going to respond to automatically </summary>
        private string prompt;

        /// <summary> The response to give the prompt </summary> 
        private string response;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an <see cref="SSHAuthPrompt"/>.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SSHAuthPrompt()
        {
            prompt = "";
            response = "";
        }

        /// <summary>
        /// Constructs an <see cref="SSHAuthPrompt"/> object with the specified
        /// prompt string and response string (in that order).
        /// </summary>
        /// <param name="prompt">The remote prompt that this object represents</param>
        /// <param name="response">The appropriate response to send</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SSHAuthPrompt(string prompt, string response)
        {
            // Each field is first set to an empty string and then overwritten, so passing null
            // still leaves null.
            this.prompt = "";
            this.response = "";

            this.prompt = prompt;
            this.response = response;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The remote prompt
        /// </summary>
        public string Prompt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return prompt; 
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                prompt = value; 
            }
        }


        /// <summary>
        /// The response to a remote prompt
        /// </summary>
        public string Response
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return response; 
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                response = value; 
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Utility method for those who need to view this object in a 
        /// string form
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Format("Prompt=\"{0}\", Response=\"{1}\"", prompt, response);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type
        /// </summary>
        /// <param name="obj">An object to compare with this object</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Exact runtime types must match, so an SSHPasswordPrompt never equals a plain
            // SSHAuthPrompt with the same strings.
            if (GetType() != obj.GetType())
                return false;
            SSHAuthPrompt that = (SSHAuthPrompt) obj;
            // object.Equals treats two null prompts as equal and uses ordinal string comparison.
            if (!object.Equals(Prompt, that.Prompt))
                return false;
            if (!object.Equals(Response, that.Response))
                return false;       
            return true;
        }

        /// <summary>
        /// HashCode is generated based on the string generated by
        /// ToString
        /// </summary>
        /// <returns>The hash code</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // This hash is consistent with Equals because ToString includes both fields. For
            // example, Prompt "a" with Response "b" formats as Prompt="a", Response="b".
            return ToString().GetHashCode();
        }
        #endregion
    }

    /// <summary>
    /// An <see cref="SSHAuthPrompt"/> for the standard password prompt.
    /// </summary>
    public class SSHPasswordPrompt : SSHAuthPrompt
    {
        /// <summary> The standard password prompt </summary>
        private static string defaultPrompt = "Password:";
    }
}
namespace MultipartUpload
{
    using EnterpriseDT.Net.Ftp.Http;

    /// <summary>
    /// Helper methods for posting files as multipart/form-data requests.
    /// </summary>
    internal sealed class MultipartUploader
    {
        // Private constructor so can't instantialize this.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private MultipartUploader()
        {
        }

        /// <summary>
        /// Takes a file name and a Url and uploads that file to the Url.  Returns
        /// a WebResponse object from which you can access the response headers, the
        /// ResponseUri, and can get a stream for accessing the ResponseStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Net.HttpWebResponse UploadFile(string fileName, System.Uri requestUri, string fieldName, System.Net.CookieContainer cookieContainer, System.Net.ICredentials credentials)
        {
            // Reading the file happens in the UploadSpec constructor, so a missing file throws
            // before any request is created.
            return PostForm(requestUri, cookieContainer, credentials, new UploadSpec(fileName, fieldName));
        }

        /// <summary>
        /// Takes bytes of content and uploads to the Url.  Returns
        /// a WebResponse object from which you can access the response headers, the
        /// ResponseUri, and can get a stream for accessing the ResponseStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Net.HttpWebResponse UploadBytes(byte[] fileData, string fileName, System.Uri requestUri, string fieldName, System.Net.CookieContainer cookieContainer, System.Net.ICredentials credentials)
        {
            return PostForm(requestUri, cookieContainer, credentials, new UploadSpec(fileData, fileName, fieldName));
        }

        /// <summary>
        /// Uploads multiple files to the Url.  Returns
        /// a WebResponse object from which you can access the response headers, the
        /// ResponseUri, and can get a stream for accessing the ResponseStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Net.HttpWebResponse PostForm(System.Uri requestUri, System.Net.CookieContainer cookieContainer, System.Net.ICredentials credentials, params UploadSpec[] objects)
        {
            // Passing null form data means only file parts are written.
            return PostFormWithFields(requestUri, null, cookieContainer, credentials, objects);
        }

        /// <summary>
        /// Uploads multiple files to the Url.  Returns
        /// a WebResponse object from which you can access the response headers, the
        /// ResponseUri, and can get a stream for accessing the ResponseStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Net.HttpWebResponse PostFormWithFields(System.Uri requestUri, System.Collections.Specialized.StringDictionary formData, System.Net.CookieContainer cookieContainer, System.Net.ICredentials credentials, params UploadSpec[] objects)
        {
            // Uri for the request
            System.Net.HttpWebRequest webRequest = System.Net.WebRequest.Create(requestUri) as System.Net.HttpWebRequest;

            // Cookies set in cookieContainer
            if (cookieContainer != null)
            {
                // An empty container is still attached so that cookies the server sets are
                // captured for later requests.
                webRequest.CookieContainer = cookieContainer;	// Empty or otherwise...
            }
            // Credentials set if not null
            if (credentials != null)
            {
                webRequest.Credentials = credentials;
            }
            // Generate random boundary ID
            string boundary = System.Guid.NewGuid().ToString().Replace("-", "");

            // Alert server as multipart/form-data request
            webRequest.ContentType = "multipart/form-data; boundary=" + boundary;

            // POST method
            webRequest.Method = "POST";

            // Setup TempStream for request object
            System.IO.MemoryStream requestMemoryStream = new System.IO.MemoryStream();

            // Stream for writing headers, etc.
            string newLine = "\r\n";
            // The writer buffers text, so it must be flushed before raw bytes go straight into the
            // memory stream, or the headers would land after the file contents.
            System.IO.StreamWriter requestWriter = new System.IO.StreamWriter(requestMemoryStream);

            // Loop through any form values
            if (formData != null)
            {
                // Loop through form data elements
                // Build boundary and content disposition
                foreach (System.Collections.DictionaryEntry entry in formData)
                {
                    // Add boundary
                    requestWriter.Write("--" + boundary + newLine);
                    // Each field is written as its own part: the header, a blank line, the value,
                    // then CRLF.
                    requestWriter.Write("Content-Disposition: form-data; name=\"{0}\"{1}{1}{2}{1}", entry.Key, newLine, entry.Value);
                }
            }

            // Loop through the uploads passed in	
            foreach (UploadSpec upload in objects)
            {
                // Add boundary
                requestWriter.Write("--" + boundary + newLine);
                // The field and file names go into the header verbatim, so a quote or newline in
                // either changes the header.
                requestWriter.Write("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"{2}", upload.FieldName, upload.FileName, newLine);

                requestWriter.Write("Content-Type: application/octet-stream" + newLine + newLine);
                // Without this flush, the part headers would still sit in the writer's buffer when
                // the contents are written below.
                requestWriter.Flush();

                // A null Contents throws here after earlier parts have already been built in
                // memory.
                requestMemoryStream.Write(upload.Contents, 0, upload.Contents.Length);

                // This CRLF ends the part's data, so the next boundary starts on its own line as
                // multipart/form-data requires.
                requestWriter.Write(newLine);
            }

            // Add final boundary and footer (for end of file posts) 
            requestWriter.Write("--{0}--{1}", boundary, newLine);

            // Flush and set ContentLength header
            requestWriter.Flush();
            // The whole body is built in memory first, so the exact length is known before the
            // request stream is opened. A large upload therefore needs memory for the full body.
            webRequest.ContentLength = requestMemoryStream.Length;

            // Copy requestMemoryStream to the webRequest directly
            System.IO.Stream outStream = webRequest.GetRequestStream();
            try
            {
                // WriteTo copies the whole buffer regardless of the stream's current position.
                requestMemoryStream.WriteTo(outStream);
            }
            finally
            {
                if (outStream != null)
                    outStream.Dispose();
            }

            // Explicitly close the memory stream
            requestMemoryStream.Close();

            // GetResponse throws a WebException for error status codes, so a non-success reply
            // does not come back as a response here.
            return webRequest.GetResponse() as System.Net.HttpWebResponse;
        }
    }
}
namespace EnterpriseDT.Net.Ftp.Http
{
    /// <summary>
    /// The contents, file name and form field name of a file to upload.
    /// </summary>
    public struct UploadSpec
    {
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UploadSpec(string pathname, string fieldName)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(pathname, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                // The whole file is loaded into one array, so its length must fit in an int.
                byte[] bytes = new byte[fs.Length];
                // The number of bytes read is not checked. The array is sized to the file length
                // reported when the file was opened.
                fs.Read(bytes, 0, bytes.Length);
                this.contents = bytes;
            }
            // Only the file name part of the path is sent to the server, not the directory.
            this.fileName = System.IO.Path.GetFileName(pathname);
            this.fieldName = fieldName;
        }
    }
}
#pragma warning restore 1591
