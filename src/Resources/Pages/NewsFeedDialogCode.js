/* NewsFeedDialogCode.js: questions and messages shown by the plug-in (promptuser, showmessage),
   and the in-page popup used for lists of people. */
function promptUser(message, onyes) {
    api('promptuser', { message: message }, function (r) {
        if (r && r.Result === 'ok') { onyes(); }
    });
}

function showMessage(message, done) {
    api('showmessage', { message: message }, done);
}

function popup(title, html) {
    $('#popup').remove();
    var $p = $('<div id="popup"><div class="popuphead"><span class="popuptitle"></span>' +
        '<span class="actionlink popupclose">Close</span></div><div class="popupbody"></div></div>');
    $p.find('.popuptitle').text(title);
    $p.find('.popupbody').html(html);
    $p.find('.popupclose').click(function () { $p.remove(); });
    $('body').append($p);
    return $p.find('.popupbody');
}

/* Lists the users (or other objects) with the given comma-separated ids, with follow buttons. */
function showUserList(title, ids) {
    var $b = popup(title, '').busy(true);
    if (!ids) { $b.html('Nobody.'); return; }
    api('getusers', { userids: ids }, function (d) {
        $b.empty();
        if (!d || !d.List || !d.List.length) { $b.html('Nobody.'); return; }
        $.each(d.List, function (i, o) { $b.append(dirItem(o)); });
    });
}
