/*
 * Builds the HTML pages for the mail viewer and the compose editor by filling resource HTML
 * templates with script blocks. The script source is loaded from embedded resources and followed
 * by a generated Init(...) call whose arguments include the mail content as an escaped JavaScript
 * template literal. It also strips encoded line breaks from inline base64 image sources in message
 * bodies.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Text.RegularExpressions;

namespace DesktopApp.Utils
{
    using DesktopApp.Structs;

    internal static class HTMlUtils
    {
        const string FILENAME_EDITOR_SCRIPT = "editor";
        const string FILENAME_VIEWER_SCRIPT = "viewer";
        const string FILENAME_EDITOR_TEMPLATE = "composeEmailTemplate";
        const string FILENAME_VIEWER_TEMPLATE = "readingEmailTemplate";

        const string JS_EXT = "js";
        const string HTML_EXT = "html";

        const string TAG_SCRIPT = "script";

        /// <summary>
        /// Passed to the editor script as MaxSize in its Init options.
        /// </summary>
        const uint MAX_ATTACHMENT_SIZE = 2097152;

        static string brokenResourceImageGifBase64;
        /// <summary>
        /// Caches the converted resource image as base64 on first success. If the resource is
        /// missing it returns an empty string without caching, so later reads try again.
        /// </summary>
        static string BrokenResourceImageGifBase64
        {
            get
            {
                if (brokenResourceImageGifBase64 == null)
                {
                    var image = ResourceHelper.GetResourceImage("broken_resource.png");
                    if(image == null)
                      return string.Empty;

                    ImageConverter converter = new ImageConverter();
                    brokenResourceImageGifBase64 = Convert.ToBase64String((byte[])converter.ConvertTo(image, typeof(byte[])));
                }
                return brokenResourceImageGifBase64;
            }
        }

        /// <summary>
        /// Matches an img tag and captures its src attribute value in the named group "src".
        /// </summary>
        const string PTRN_IMG_TAG = @"<img\b[^>]*src=[""|']?(?<src>[^""|']*)[""|']?[^>]*>";

        /// <summary>
        /// Removes one kind of encoded line feed: the HTML entity form if any is present, otherwise
        /// the percent-encoded form. A value that holds both loses only the entity form.
        /// </summary>
        private static string RemoveLineBreaksInBase64(string _base64)
        {
            const string entityLineFeed = @"&#10;";
            const string percentEncodedLineFeed = @"%0A";
            if(_base64.IndexOf(entityLineFeed) != -1)
                _base64 = _base64.Replace(entityLineFeed, string.Empty);
            else if (_base64.IndexOf(percentEncodedLineFeed) != -1)
                _base64 = _base64.Replace(percentEncodedLineFeed, string.Empty);
            return _base64;
        }

        static string GetComposeScripts(eMailItemInfo _parentInfo)
        {
            var scripts = string.Empty;

            scripts += CreateJSScriptFromFile(FILENAME_EDITOR_SCRIPT);
            scripts += CreateComposeInitMetodCall(_parentInfo);

            return scripts;
        }

        static string GetViewerScripts(string _content, bool _isCopyPrintAllow)
        {
            var scripts = CreateJSScriptFromFile(FILENAME_VIEWER_SCRIPT);
            scripts += CreateViewerInitMethodCall(_content, _isCopyPrintAllow);
            return scripts;
        }

        /// <summary>
        /// Escapes the backslash first, so the backslashes added for backticks and "${" are not
        /// doubled again. "${" is escaped to stop interpolation, and "&lt;/" becomes "&lt;\/" so
        /// content such as "&lt;/script&gt;" cannot close the enclosing script tag. Example: a`b
        /// becomes `a\`b`.
        /// </summary>
        static string CreateBackTickedHtmlString(string _content)
        {
            var res = _content.Replace("\\", "\\\\").Replace('`'.ToString(), "\\`").Replace("${", "\\${").Replace("</", "<\\/");
            return '`' + res + '`';
        }

        static string CreateInitMethodCall(string args)
        {
            return "Init(" + args + ");";
        }

        /// <summary>
        /// Produces &lt;script&gt;Init({ ExternalImagesSupported: true,ListentHTMLChanges:
        /// true,MaxSize: 2097152},P);&lt;/script&gt;. P is null with no parent mail; otherwise it
        /// is an object with the parent's Unix-time SentDate, escaped Body and escaped Sender, with
        /// a null sender becoming empty.
        /// </summary>
        static string CreateComposeInitMetodCall(eMailItemInfo _parentInfo)
        {
            string parent_settings;
            if (_parentInfo != null)
            {
                parent_settings = "{" +
                               string.Format("SentDate:{0},", eTimeUtils.ConvertToUnixTimestamp(_parentInfo.Date)) +
                               "Body:" + CreateBackTickedHtmlString(_parentInfo.Body) + "," +
                               "Sender:" + CreateBackTickedHtmlString(_parentInfo.Sender ?? string.Empty) +
                               "}";
            }
            else
            {
                parent_settings = "null";
            }

            var args = "{ " + "ExternalImagesSupported: true," + "ListentHTMLChanges: true," + "MaxSize: " + MAX_ATTACHMENT_SIZE + "}," + parent_settings;
            return CreateJSScriptFromText(CreateInitMethodCall(args));
        }

        static string CreateViewerInitMethodCall(this string _content, bool _isCopyPrintAllow)
        {
            // bool.ToString gives "True" or "False", so it is lower-cased to form a JavaScript
            // literal.
            var isReadonly = !_isCopyPrintAllow;
            var args = CreateBackTickedHtmlString(_content) + "," + "{ IsReadonly: " + isReadonly.ToString().ToLower() + "}";
            return CreateJSScriptFromText(CreateInitMethodCall(args));
        }

        /// <summary>
        /// Example: ("image/png", "AAA") gives "data:image/png;base64,AAA".
        /// </summary>
        internal static string BuildBase64Src(string _mime, string _data)
        {
            return "data:" + _mime + ";base64," + _data;
        }

        /// <summary>
        /// Returns the text before the first '@'. Without an '@' it drops the first four characters
        /// instead.
        /// </summary>
        internal static string GetFileName(string cid)
        {
            int idx = cid.IndexOf('@');
            return idx >= 0 ? cid.Substring(0, idx) : cid.Substring(4);
        }

        /// <summary>
        /// Rebuilds the body piece by piece. Text between img tags and tags whose src does not
        /// start with "data:image" are copied unchanged, while data-image sources are copied with
        /// encoded line feeds removed. startIndex marks the end of the last copied match, and the
        /// tail after the last tag is appended at the end.
        /// </summary>
        internal static string RemoveNewLinesInImages(this string _body)
        {
            if (String.IsNullOrEmpty(_body))
                return _body;

            var startIndex = 0;

            var sb = new StringBuilder();
            const RegexOptions options = RegexOptions.IgnoreCase;
            for (var match = Regex.Match(_body, PTRN_IMG_TAG, options); match.Success; match = match.NextMatch())
            {
                Group group = match.Groups["src"];
                var data = group.Value;
                if (data != null && data.StartsWith("data:image"))
                {
                    // Copies everything from the previous match up to the start of the src value,
                    // so the tag's opening text is kept.
                    sb.Append(_body.Substring(startIndex, group.Index - startIndex));
                    data = RemoveLineBreaksInBase64(data);
                    sb.Append(data);
                    int endOfSrcIndex = group.Index + group.Length;
                    // Copies the rest of the tag after the src value, including any closing quote
                    // and later attributes.
                    sb.Append(_body.Substring(endOfSrcIndex, match.Index + match.Length - endOfSrcIndex));
                }
                else
                {
                    sb.Append(_body.Substring(startIndex, match.Index + match.Length - startIndex));
                }
                startIndex = match.Index + match.Length;
            }

            sb.Append(_body.Substring(startIndex));
            return sb.ToString();
        }

        internal static string CreateJSScriptFromFile(string _file)
        {
            return CreateJSScriptFromText(GetResourceJs(_file));
        }

        internal static string CreateJSScriptFromText(string _text)
        {
            return CreateTag(_text, TAG_SCRIPT);
        }

        internal static string CreateTag(string _content, string _tag)
        {
            return '<' + _tag + '>' + _content + "</" + _tag + '>';
        }

        /// <summary>
        /// Resource name has the form "js.&lt;name&gt;.js", for example "js.editor.js".
        /// </summary>
        internal static string GetResourceJs(string _fileNameWithoutExtension)
        {
            return ResourceHelper.GetResourceText(JS_EXT + '.' + _fileNameWithoutExtension + '.' + JS_EXT);
        }

        /// <summary>
        /// Resource name has the form "html.&lt;name&gt;.html".
        /// </summary>
        internal static string GetResourceHtml(string _fileNameWithoutExtension)
        {
            return ResourceHelper.GetResourceText(HTML_EXT + '.' + _fileNameWithoutExtension + '.' + HTML_EXT);
        }

        /// <summary>
        /// Empty or null content is returned as is, without a template. Otherwise the viewer
        /// template is a string.Format pattern whose {0} receives the scripts, so any literal
        /// braces in it must be doubled.
        /// </summary>
        internal static string ToViewerHTML(this string _content, bool _isCopyPrintAllow)
        {
            if (String.IsNullOrEmpty(_content))
                return _content;

            var scripts = GetViewerScripts(_content, _isCopyPrintAllow);
            var viewerTemplate = GetResourceHtml(FILENAME_VIEWER_TEMPLATE);
            return string.Format(viewerTemplate, scripts);
        }

        /// <summary>
        /// The compose template takes the current content as is in slot {0} and the editor scripts
        /// in slot {1}; null content becomes empty.
        /// </summary>
        internal static string ToComposeHTML(this string _content, eMailItemInfo _parentInfo)
        {
            string content = _content ?? string.Empty;

            var composeTemplate = GetResourceHtml(FILENAME_EDITOR_TEMPLATE);
            return string.Format(composeTemplate, content, GetComposeScripts(_parentInfo));
        }
        
    }
}
