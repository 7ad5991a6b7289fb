/* NewsFeedIntellisenseCode.js: the @-mention list. Typing @ and the start of a name in a textarea of
   class "mention" lists matching colleagues, servers and applications (loadisenselist); the one picked
   shows as @Name and is sent as @[id:Name], the form StoryUtility turns into a link. */
var isense = null, mentions = {};

function mentionName(o) {
    var n = o.FirstName !== undefined ? (o.FullName || o.Alias) : o.Alias;
    return $.trim(String(n || '').replace(/[^a-zA-Z0-9\/\s\\_\-']/g, '').replace(/\s+/g, ' '));
}

function loadIsense(done) {
    if (isense) { done(); return; }
    api('loadisenselist', null, function (d) {
        isense = [];
        $.each(d && d.List ? d.List : [], function (i, o) {
            var n = mentionName(o);
            if (n) { isense.push({ id: o.Id, name: n, imageId: o.ImageId }); }
        });
        done();
    });
}

/* Replaces each picked @Name with @[id:Name], longest names first. */
function mentionText(text) {
    var names = [];
    $.each(mentions, function (n) { names.push(n); });
    names.sort(function (a, b) { return b.length - a.length; });
    $.each(names, function (i, n) { text = text.split('@' + n).join('@[' + mentions[n] + ':' + n + ']'); });
    return text;
}

function isenseHide() { $('#isense').remove(); }

function isensePick(ta, item) {
    var before = ta.value.substring(0, ta.selectionStart), after = ta.value.substring(ta.selectionStart);
    before = before.replace(/@[^@]*$/, '@' + item.name + ' ');
    ta.value = before + after;
    mentions[item.name] = item.id;
    isenseHide();
    ta.focus();
}

function isenseShow(ta) {
    var m = ta.value.substring(0, ta.selectionStart).match(/@([A-Za-z0-9\/\\_\-' ]{1,30})$/), p, found = [], $l, off;
    isenseHide();
    if (!m) { return; }
    p = m[1].toLowerCase();
    loadIsense(function () {
        isenseHide(); /* a second key may have asked for the list before the first reply came */
        $.each(isense, function (i, it) {
            var n = it.name.toLowerCase();
            if (found.length < 8 && (n.indexOf(p) === 0 || n.indexOf(' ' + p) > 0)) { found.push(it); }
        });
        if (!found.length) { return; }
        off = $(ta).offset();
        $l = $('<div id="isense"></div>').css({ left: off.left, top: off.top + $(ta).outerHeight() });
        $.each(found, function (i, it) {
            $('<div class="isenseitem"></div>').html(img(objImg(it.imageId), 'tinyavatar') + ' ' + esc(it.name))
                .mousedown(function (e) { e.preventDefault(); isensePick(ta, it); }).appendTo($l);
        });
        $l.data('items', found).appendTo('body');
    });
}

$(function () {
    $(document).on('keyup', 'textarea.mention', function (e) {
        if (e.which !== 13 && e.which !== 9 && e.which !== 27) { isenseShow(this); }
    }).on('keydown', 'textarea.mention', function (e) {
        var $l = $('#isense');
        if (!$l.length) { return; }
        if (e.which === 13 || e.which === 9) { e.preventDefault(); isensePick(this, $l.data('items')[0]); }
        if (e.which === 27) { isenseHide(); }
    }).on('blur', 'textarea.mention', function () { setTimeout(isenseHide, 200); });
});
