using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace RENVOTRO.Tests
{
    /// <summary>
    /// A POST request as ASP.NET hands it to MVC: form fields, files and the visitor's session.
    /// </summary>
    internal class FakeHttpContext : HttpContextBase
    {
        private readonly FakeRequest request = new FakeRequest();
        private readonly FakeResponse response = new FakeResponse();
        /// <summary>
        /// The caller owns the session and may pass the same instance to several contexts; it is
        /// the only state that is not created here.
        /// </summary>
        private readonly FakeSession session;

        public FakeHttpContext(FakeSession session)
        {
            this.session = session;
        }

        public override HttpRequestBase Request { get { return request; } }
        public override HttpResponseBase Response { get { return response; } }
        public override HttpSessionStateBase Session { get { return session; } }

        /// <summary>
        /// Runs an action as MVC does: TempData is loaded from the session before and saved after.
        /// </summary>
        public static ActionResult Run<T>(T controller, FakeSession session, NameValueCollection form, IList<HttpPostedFileBase> files, System.Func<T, ActionResult> action) where T : Controller
        {
            var context = new FakeHttpContext(session);
            // Form and files are in place before the controller is given the context.
            context.request.SetForm(form, files);
            // Route data is empty because nothing is routed; the action is invoked directly below.
            controller.ControllerContext = new ControllerContext(context, new RouteData(), controller);
            // Loading before the action lets it read TempData left by an earlier Run on the same
            // session; MVC's default provider keeps TempData in session state.
            controller.TempData.Load(controller.ControllerContext, controller.TempDataProvider);
            var result = action(controller);
            // Saving stores what this action left for the next Run with the same session; if the
            // action throws, this step is skipped and the exception reaches the caller.
            controller.TempData.Save(controller.ControllerContext, controller.TempDataProvider);
            return result;
        }

        /// <summary>
        /// Returns all the text written through Response.Write since this context was created.
        /// </summary>
        public string Output { get { return response.Written.ToString(); } }
    }

    internal class FakeRequest : HttpRequestBase
    {
        private NameValueCollection form = new NameValueCollection();
        private FakeFiles files = new FakeFiles(new HttpPostedFileBase[0]);

        public void SetForm(NameValueCollection form, IList<HttpPostedFileBase> files)
        {
            // A null form or file list becomes an empty collection, so the controller never gets
            // null from Form or Files.
            this.form = form ?? new NameValueCollection();
            this.files = new FakeFiles(files ?? new HttpPostedFileBase[0]);
        }

        public override string HttpMethod { get { return "POST"; } }
        public override NameValueCollection Form { get { return form; } }
        public override HttpFileCollectionBase Files { get { return files; } }
    }

    internal class FakeResponse : HttpResponseBase
    {
        public readonly StringBuilder Written = new StringBuilder();
        /// <summary>
        /// HttpResponseBase members throw NotImplementedException by default, so each member that
        /// an action or result touches must be overridden, as ContentType is here.
        /// </summary>
        public override string ContentType { get; set; }
        /// <summary>
        /// Only the string overload is captured into Written.
        /// </summary>
        public override void Write(string s) { Written.Append(s); }
    }

    internal class FakeSession : HttpSessionStateBase
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public override object this[string name]
        {
            // A missing name reads as null, as real session state does, instead of the dictionary
            // throwing KeyNotFoundException.
            get { object value; return values.TryGetValue(name, out value) ? value : null; }
            // Setting a name replaces any value already stored under it.
            set { values[name] = value; }
        }

        /// <summary>
        /// Removing a name that isn't present does nothing.
        /// </summary>
        public override void Remove(string name) { values.Remove(name); }
    }

    internal class FakeFiles : HttpFileCollectionBase
    {
        private readonly IList<HttpPostedFileBase> files;
        /// <summary>
        /// Keeps the caller's list itself, so later changes to it show through Count and the
        /// indexer.
        /// </summary>
        public FakeFiles(IList<HttpPostedFileBase> files) { this.files = files; }
        public override int Count { get { return files.Count; } }
        public override HttpPostedFileBase this[int index] { get { return files[index]; } }
    }

    internal class FakeFile : HttpPostedFileBase
    {
        private readonly string fileName;
        private readonly Stream stream;
        public FakeFile(string fileName, Stream stream) { this.fileName = fileName; this.stream = stream; }
        /// <summary>
        /// The cast needs a stream that knows its Length; the empty MemoryStream used by the tests
        /// gives 0.
        /// </summary>
        public override int ContentLength { get { return (int)stream.Length; } }
        public override string FileName { get { return fileName; } }
        public override Stream InputStream { get { return stream; } }
    }
}
