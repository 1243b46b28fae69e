// Script of the compose editor's page (composeEmailTemplate.html). The page calls back into the app through
// the bound object apiCallbackObject (eCefComposeBoundObject); eCefComposeBrowserWrap calls the functions below.
//
// Init(settings, parent): HTMlUtils.ToComposeHTML calls it with { ExternalImagesSupported, ListentHTMLChanges,
//   MaxSize } and, for a reply, the parent mail { SentDate (Unix seconds), Body, Sender }, which is quoted below
//   the text.
// ExecuteCommand(name, showUI, value): runs an editing command (bold, fontSize, undo...); the wrap sends showUI
//   as "true"/"false" and a missing value as "null".
// Focus(), GetHtml(requestId, invalidEmbeddedJson), InsertImage(src, isFocused), PasteText(text, asPlainText),
// QueryEnabledEditorCommands().
//
// OnHTMLChanged gets the whole page, so that another editor (the pop-out window) can load it again; Init then
// finds the quote already there.

var editorSettings = { ExternalImagesSupported: true, ListentHTMLChanges: true, MaxSize: 2097152 };
var lastRange = null;

// eEditorGetHTMLResult
var GET_HTML_SUCCESS = 0;
var GET_HTML_FAIL_IMAGE_EXCESS_SIZE = 1;
var GET_HTML_FAIL_IMAGE_NOT_LOADED = 2;
var GET_HTML_FAIL_TOTAL_DATA_EXCESS_SIZE = 3;

// eComposeFormatQueryStateExecCommand
var FORMAT_BOLD = 1;
var FORMAT_ITALIC = 2;
var FORMAT_UNDERLINE = 4;
var FORMAT_INSERT_ORDERED_LIST = 8;
var FORMAT_INSERT_UNORDERED_LIST = 16;

function getEditor() {
    return document.getElementById('editor');
}

function callApp(name) {
    var api = window.apiCallbackObject;
    if (!api || typeof api[name] !== 'function') {
        return;
    }
    var args = Array.prototype.slice.call(arguments, 1);
    api[name].apply(api, args);
}

function Init(settings, parent) {
    if (settings) {
        editorSettings = settings;
    }

    var editor = getEditor();

    if (parent && !document.getElementById('parentQuote')) {
        var quote = document.createElement('div');
        quote.id = 'parentQuote';

        var header = document.createElement('div');
        var sent = new Date(parent.SentDate * 1000);
        header.textContent = (parent.Sender || '') + ', ' + sent.toLocaleString() + ':';
        quote.appendChild(header);

        var body = document.createElement('blockquote');
        body.innerHTML = parent.Body || '';
        quote.appendChild(body);

        var empty = document.createElement('div');
        empty.appendChild(document.createElement('br'));
        editor.appendChild(empty);
        editor.appendChild(quote);
    }

    editor.addEventListener('input', onEditorChanged);
    editor.addEventListener('paste', onEditorPaste);
    document.addEventListener('selectionchange', onSelectionChanged);
}

function currentSize() {
    return getEditor().innerHTML.length;
}

function isTooBig() {
    return editorSettings.MaxSize && currentSize() > editorSettings.MaxSize;
}

function notifyChanged() {
    if (editorSettings.ListentHTMLChanges) {
        callApp('OnHTMLChanged', '<!DOCTYPE html>' + document.documentElement.outerHTML);
    }
}

function onEditorChanged() {
    notifyChanged();
}

function onEditorPaste() {
    // The pasted content is in the editor once the event is over.
    setTimeout(function () {
        if (isTooBig()) {
            document.execCommand('undo', false, null);
            callApp('OnExcessMaxSizeOnTextAdd');
        }
    }, 0);
}

function onSelectionChanged() {
    var selection = window.getSelection();
    if (!selection || selection.rangeCount === 0) {
        return;
    }
    var range = selection.getRangeAt(0);
    if (!getEditor().contains(range.commonAncestorContainer)) {
        return;
    }
    lastRange = range.cloneRange();

    var size = parseInt(document.queryCommandValue('fontSize'), 10);
    callApp('OnFormatFontSizeUpdated', isNaN(size) ? 0 : size);
}

function restoreSelection() {
    var editor = getEditor();
    editor.focus();
    var selection = window.getSelection();
    selection.removeAllRanges();
    if (lastRange) {
        selection.addRange(lastRange);
    } else {
        var range = document.createRange();
        range.selectNodeContents(editor);
        range.collapse(false);
        selection.addRange(range);
    }
}

function ExecuteCommand(name, showUI, value) {
    var ui = showUI === true || showUI === 'true';
    var arg = (value === null || value === undefined || value === 'null') ? null : value;

    if (document.activeElement !== getEditor()) {
        restoreSelection();
    }
    document.execCommand(name, ui, arg);
    notifyChanged();
    QueryEnabledEditorCommands();
}

function Focus() {
    restoreSelection();
}

function GetHtml(requestId, invalidEmbeddedJson) {
    var editor = getEditor();
    var invalid = [];
    try {
        invalid = JSON.parse(invalidEmbeddedJson) || [];
    } catch (e) {
        invalid = [];
    }

    var result = GET_HTML_SUCCESS;
    var images = editor.getElementsByTagName('img');
    for (var i = 0; i < images.length && result === GET_HTML_SUCCESS; i++) {
        var src = images[i].getAttribute('src') || '';
        if (invalid.indexOf(src) !== -1 || invalid.indexOf(images[i].src) !== -1) {
            result = GET_HTML_FAIL_IMAGE_EXCESS_SIZE;
        } else if (!images[i].complete) {
            result = GET_HTML_FAIL_IMAGE_NOT_LOADED;
        } else if (!editorSettings.ExternalImagesSupported && src.indexOf('data:') !== 0) {
            result = GET_HTML_FAIL_IMAGE_NOT_LOADED;
        }
    }

    var html = editor.innerHTML;
    if (result === GET_HTML_SUCCESS && editorSettings.MaxSize && html.length > editorSettings.MaxSize) {
        result = GET_HTML_FAIL_TOTAL_DATA_EXCESS_SIZE;
    }

    callApp('OnGetHTML', html, requestId, result);
}

function InsertImage(src, isFocused) {
    if (editorSettings.MaxSize && currentSize() + src.length > editorSettings.MaxSize) {
        callApp('OnExcessMaxSizeOnImageAdd');
        return;
    }
    if (!isFocused || document.activeElement !== getEditor()) {
        restoreSelection();
    }
    document.execCommand('insertImage', false, src);
    notifyChanged();
}

function PasteText(text, asPlainText) {
    if (document.activeElement !== getEditor()) {
        restoreSelection();
    }
    if (asPlainText) {
        document.execCommand('insertText', false, text);
    } else {
        document.execCommand('insertHTML', false, text);
    }
    if (isTooBig()) {
        document.execCommand('undo', false, null);
        callApp('OnExcessMaxSizeOnTextAdd');
        return;
    }
    notifyChanged();
}

function QueryEnabledEditorCommands() {
    var mask = 0;
    if (document.queryCommandState('bold')) mask |= FORMAT_BOLD;
    if (document.queryCommandState('italic')) mask |= FORMAT_ITALIC;
    if (document.queryCommandState('underline')) mask |= FORMAT_UNDERLINE;
    if (document.queryCommandState('insertOrderedList')) mask |= FORMAT_INSERT_ORDERED_LIST;
    if (document.queryCommandState('insertUnorderedList')) mask |= FORMAT_INSERT_UNORDERED_LIST;
    callApp('OnFormatCommandsStateUpdated', mask);
}
