/* NewsFeedStoryActionsCode.js: what the links under a story do (like, comment, bookmark, follow, delete
   or hide, details) and the box that posts a status. */
var storyActions = {
    like: function ($s, s) {
        api('like', { fromuserid: currentUserId, commentid: s.CommentId, postid: s.PostId, islike: s.LikesThis ? 0 : 1 },
            function (r) { likeDone($s, r); });
    },
    clike: function ($s, s, c) {
        api('like', { fromuserid: currentUserId, commentid: c.CommentId, postid: c.PostId, islike: c.LikesThis ? 0 : 1 },
            function (r) { likeDone($s, r); });
    },
    showcomment: function ($s) { $s.find('.addcomment').show().find('textarea').focus(); },
    comment: function ($s, s) {
        var $t = $s.find('.addcomment textarea'), text = mentionText($t.val());
        if (!$.trim(text)) { return; }
        api('commentonstory', { storyid: s.PostId, fromuserid: currentUserId, text: text }, function (c) {
            if (c && c.Valid === '1') {
                $t.val('');
                $s.find('.clist').append(commentEl(c));
            } else {
                showMessage('The comment could not be added. The story may have been deleted.');
            }
        });
    },
    allcomments: function ($s, s) { loadComments($s, s, 0); },
    onlycomments: function ($s, s) { loadComments($s, s, 1); },
    onlyupdates: function ($s, s) { loadComments($s, s, 2); },
    bookmark: function ($s, s) {
        api('addbookmark', { postid: s.PostId, fromuserid: currentUserId, isaddbookmark: s.IsBookmarked ? 0 : 1 }, function (r) {
            if (!actionOk($s, r)) { return; }
            s.IsBookmarked = !s.IsBookmarked;
            if (view === 'bookmarks' && !s.IsBookmarked) { $s.remove(); } else { $s.find('[data-act=bookmark]').text(s.IsBookmarked ? 'Remove bookmark' : 'Bookmark'); }
        });
    },
    follow: function ($s, s) {
        api('followstory', { userid: currentUserId, postid: s.PostId }, function (r) {
            if (actionOk($s, r)) { refreshStory($s, s.PostId); }
        });
    },
    remove: function ($s, s) {
        var mine = s.FromUserId === currentUserId;
        promptUser(mine ? 'Do you want to delete this story?' : 'Do you want to hide this story from your news feed?', function () {
            api('removestory', { commentid: mine ? s.CommentId : s.PostId, creatorid: s.FromUserId }, function (r) {
                if (actionOk($s, r)) { $s.remove(); }
            });
        });
    },
    cdelete: function ($s, s, c, $c) {
        promptUser('Do you want to delete this comment?', function () {
            api('removestory', { commentid: c.CommentId, creatorid: c.FromUserId }, function (r) {
                if (r && (r.Result === 'ok' || r.Result === 'deleted')) { $c.remove(); }
            });
        });
    },
    details: function ($s, s) { ViewStory(s.PostId); }
};

/* ok: true; deleted: the story is marked as deleted; anything else: false. */
function actionOk($s, r) {
    if (r && r.Result === 'ok') { return true; }
    if (r && r.Result === 'deleted') { $s.html(storyHtml({ Valid: '0' })); }
    return false;
}

function likeDone($s, r) {
    if (!r || !r.Story) { return; }
    if (r.Result === 'deleted' || r.Result === 'error') { $s.html(storyHtml({ Valid: '0' })); return; }
    replaceStory($s, r.Story);
    if (r.Result === 'commentdeleted') { showMessage('That comment has been deleted.'); }
}

function refreshStory($s, postId) {
    api('getstory', { foruserid: currentUserId, postid: postId }, function (s) { if (s) { replaceStory($s, s); } });
}

/* iscomment: 0 comments and updates, 1 comments only, 2 updates only. */
function loadComments($s, s, iscomment) {
    $s.find('.clist').busy(true);
    api('getcomments', { foruserid: currentUserId, postid: s.PostId, iscomment: iscomment, iscurrent: 1 }, function (d) {
        if (d && d.Valid === 1) { showComments($s, d.Comments); } else { $s.find('.clist').html('<div class="missing">The comments could not be loaded.</div>'); }
    });
}

/* A box that posts a status to the wall of touserid; new stories go to the top of $list. */
function postBox($box, touserid, $list) {
    $box.html('<textarea class="mention" rows="2" placeholder="' + (touserid === currentUserId ? 'What are you working on?' : 'Write something...') +
        '"></textarea><button>Share</button><div class="hint">Type @ and a name to mention someone.</div>');
    $box.find('button').click(function () {
        var $t = $box.find('textarea'), text = mentionText($t.val());
        if (!$.trim(text)) { return; }
        api('addpost', { fromuserid: currentUserId, touserid: touserid, post: text }, function (s) {
            if (s && s.Valid === '1' && s.PostId > 0) {
                $t.val('');
                $list.children('.empty').remove();
                $list.prepend(storyEl(s));
            } else {
                showMessage('Your post could not be shared.');
            }
        });
    });
}

$(function () {
    $(document).on('click', '[data-act]', function () {
        var $s = $(this).closest('.story'), $c = $(this).closest('.comment'), f = storyActions[$(this).attr('data-act')];
        if (f && $s.length) { f($s, $s.data('story'), $c.data('comment'), $c); }
    });
});
