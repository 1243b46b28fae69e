// Script of the reading browser's page (readingEmailTemplate.html).
// Init(content, settings): HTMlUtils.ToViewerHTML calls it with the email body and { IsReadonly }.
// SetImage(id, src): eCefReadingBrowserWrap calls it for each embedded image once it is downloaded.

function Init(content, settings) {
    document.getElementById('content').innerHTML = content;

    if (settings && settings.IsReadonly) {
        // copying and printing are not allowed
        document.body.className = 'readonly';
        document.addEventListener('copy', function (e) { e.preventDefault(); });
        document.addEventListener('cut', function (e) { e.preventDefault(); });
        document.addEventListener('dragstart', function (e) { e.preventDefault(); });
        document.addEventListener('keydown', function (e) {
            if (e.ctrlKey && (e.key === 'p' || e.key === 'P')) {
                e.preventDefault();
            }
        });
        window.print = function () { };
    }
}

// The body names an embedded image as "cid:<id>"; it gets the image's data address.
function SetImage(id, src) {
    var images = document.getElementsByTagName('img');
    var cid = ('cid:' + id).toLowerCase();
    for (var i = 0; i < images.length; i++) {
        var current = (images[i].getAttribute('src') || '').toLowerCase();
        if (current === cid) {
            images[i].setAttribute('src', src);
            if (window.apiCallbackObject) {
                window.apiCallbackObject.OnAccessibilityImageGot(id, src);
            }
        }
    }
}
