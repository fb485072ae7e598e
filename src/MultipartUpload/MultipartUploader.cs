#pragma warning disable 1591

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
#pragma warning restore 1591
