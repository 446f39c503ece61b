/*
 * Sends an HttpWebRequest as a POST, either as a url-encoded form or as multipart form data. Each
 * extension sets the method and content type, opens the request stream asynchronously, writes the
 * parameters with the matching serializer, closes the stream and then starts the response read.
 * The caller's callback receives the request as its async state.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

namespace HelperClasses
{
    public static class Extensions
    {
        public static void PostFormAsync(this HttpWebRequest request, object parameters, AsyncCallback callback)
        {
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";

            // Method and content type are set above because they must be fixed before the request
            // stream is requested.
            request.BeginGetRequestStream(a =>
            {
                var requestStream = request.EndGetRequestStream(a);
                var serializer = new DataContractQueryStringSerializer();
                serializer.WriteObject(requestStream, parameters);
                // Closing the stream ends the body; the response is begun only after it, so the
                // server sees the whole form.
                requestStream.Close();

                request.BeginGetResponse(callback, request);

            }, request);
        }

        public static void PostMultiPartAsync(this HttpWebRequest request, object parameters, AsyncCallback callback)
        {
            request.Method = "POST";
            // Tick count gives a per-call boundary, e.g. ticks 123 give "--------123", which the
            // serializer below must repeat exactly.
            String boundary = "--------" + DateTime.Now.Ticks.ToString();
            request.ContentType = "multipart/form-data; boundary=" + boundary;

            request.BeginGetRequestStream(a =>
            {
                var requestStream = request.EndGetRequestStream(a);
                var serializer = new DataContractMultiPartSerializer(boundary);
                serializer.WriteObject(requestStream, parameters);
                requestStream.Close();

                request.BeginGetResponse(callback, request);
            }, request);
        }
    }

    /// <summary>
    /// Writes a dictionary as key=value pairs joined by ampersands.
    /// </summary>
    public sealed class DataContractQueryStringSerializer
    {
        public void WriteObject(Stream stream, Object data)
        {
            // The writer is never disposed, so the underlying stream stays open for the caller to
            // close.
            StreamWriter writer = new StreamWriter(stream);
            if (data != null)
            {
                // Only a Dictionary<string, string> is written; any other type, or null, leaves
                // the body empty.
                if (data is Dictionary<string, string>)
                {
                    foreach (var item in data as Dictionary<string, string>)
                    {
                        // Each pair ends with '&', so {a:1, b:2} becomes "a=1&b=2&" with a
                        // trailing ampersand.
                        writer.Write("{0}={1}&", HttpUtility.UrlEncode(item.Key), HttpUtility.UrlEncode(item.Value));
                    }
                }
                writer.Flush();
            }
        }
    }

    /// <summary>
    /// Writes a dictionary as multipart form data, one part per non-null entry, using the boundary
    /// passed to the constructor.
    /// </summary>
    public sealed class DataContractMultiPartSerializer
    {
        string boundary;
        public DataContractMultiPartSerializer(string boundary)
        {
            this.boundary = boundary;
        }

        /// <summary>
        /// A null value writes nothing, not even a boundary line, so that entry is left out of the
        /// body.
        /// </summary>
        private void WritePart(StreamWriter writer, string key, Object data)
        {
            if (data != null)
            {
                writer.Write("--");
                writer.WriteLine(this.boundary);

                if (data is Stream)
                {
                    // A stream value needs its key in the form "name|filename"; a key without '|'
                    // makes the [1] index throw.
                    string parameter = key.Split('|')[1];
                    key = key.Split('|')[0];

                    var filestream = data as Stream;
                    writer.WriteLine("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"", key, parameter);
                    writer.WriteLine("Content-Type: application/octet-stream");
                    // Reading Length means the stream must report its size, and its bytes are
                    // copied from the current position onward.
                    writer.WriteLine("Content-Length: " + filestream.Length);
                    writer.WriteLine();
                    // The header text is flushed before raw bytes go to the base stream, so
                    // headers precede file content.
                    writer.Flush();

                    var reqStream = writer.BaseStream;
                    byte[] buffer = new byte[4096];
                    var read = filestream.Read(buffer, 0, buffer.Length);
                    while (read > 0)
                    {
                        reqStream.Write(buffer, 0, read);
                        read = filestream.Read(buffer, 0, buffer.Length);
                    }
                    reqStream.Flush();
                    // This line break ends the file data before the next boundary line.
                    writer.WriteLine();
                }
                else
                {
                    writer.WriteLine("Content-Disposition: form-data; name=\"{0}\"", key);
                    writer.WriteLine();
                    writer.WriteLine(data.ToString());
                }
            }
        }

        public void WriteObject(Stream stream, Object data)
        {
            StreamWriter writer = new StreamWriter(stream);
            // Only a Dictionary<string, object> produces parts; other data yields just the closing
            // delimiter.
            if (data != null && data is Dictionary<string, object>)
            {
                foreach (var item in data as Dictionary<string, object>)
                {
                    WritePart(writer, item.Key, item.Value);
                }
            }
            // The closing delimiter is written even when nothing else was, e.g. boundary
            // "--------123" ends the body with "----------123--".
            writer.Write("--");
            writer.Write(this.boundary);
            writer.WriteLine("--");
            writer.Flush();
        }
    }
}
