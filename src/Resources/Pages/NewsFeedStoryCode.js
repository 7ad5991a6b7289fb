/* NewsFeedStoryCode.js: draws the stories and comments of StoryUtility's JSON, and pages through a feed
   ("More stories" uses hasmore and getmorenews, which continue the feed the server served last). */
function plain(s) { return esc(String(s || '').replace(/<wbr\/>/g, '')); }

function act(name, text) { return '<span class="actionlink" data-act="' + name + '">' + text + '</span>'; }

function storyEl(s) {
    return $('<div class="story"></div>').attr('id', 'story' + s.PostId).data('story', s).html(storyHtml(s));
}

function storyHtml(s) {
    if (s.Valid !== '1' || !(s.PostId > 0)) { return '<div class="missing">This story has been deleted.</div>'; }
    var mine = s.FromUserId === currentUserId, h, acts = [];
    h = img(objImg(s.FromImageId), 'avatar') + '<div class="sbody"><div class="shead">' +
        link(plain(s.FromUserNameRaw || s.FromUserName), 'ViewWall(' + s.FromUserId + ')', 'name');
    if (s.ToUserId !== s.FromUserId && s.ToUserId > 0) {
        h += ' &raquo; ' + link(plain(s.ToUserName), 'ViewWall(' + s.ToUserId + ')', 'name');
    }
    if (s.Importance === 'Critical' || s.Importance === 'Warning') { h += ' ' + img(resImg(s.Importance), 'icon'); }
    h += '</div><div class="stext">' + (s.ExpandoText || s.Text) + '</div><div class="smeta"><span class="time">' +
        DisplayTime(s.UTCPublished) + '</span>';
    acts.push(act('like', s.LikesThis ? 'Unlike' : 'Like'));
    acts.push(act('showcomment', 'Comment'));
    acts.push(act('bookmark', s.IsBookmarked ? 'Remove bookmark' : 'Bookmark'));
    if (!mine && !s.IsFollowing) { acts.push(act('follow', 'Follow')); }
    acts.push(act('remove', mine ? 'Delete' : 'Hide'));
    if (view !== 'story') { acts.push(act('details', 'Details')); }
    h += ' &middot; ' + acts.join(' &middot; ') + '</div>';
    if (s.LikesText) { h += '<div class="likes">' + img(resImg('Like16'), 'icon') + ' ' + s.LikesText + '</div>'; }
    if (s.FollowsText) { h += '<div class="follows">' + s.FollowsText + '</div>'; }
    h += '<div class="comments">' + commentLinks(s) + '<div class="clist"></div></div>' +
        '<div class="addcomment"' + (view === 'story' ? '' : ' style="display:none"') + '><textarea class="mention" rows="2"></textarea>' +
        '<button data-act="comment">Comment</button></div></div>';
    return h;
}

function commentLinks(s) {
    var l = [];
    if (s.TotalComments > (s.Comments ? s.Comments.length : 0)) {
        l.push(act('allcomments', 'View all ' + s.TotalComments + ' comments and updates'));
    }
    if (s.NumberComments > 0 && s.NumberUpdates > 0) {
        l.push(act('onlycomments', 'Comments (' + s.NumberComments + ')'));
        l.push(act('onlyupdates', 'Updates (' + s.NumberUpdates + ')'));
    }
    return l.length ? '<div class="clinks">' + l.join(' &middot; ') + '</div>' : '';
}

function commentEl(c) {
    if (c.Valid !== '1') { return $('<div class="missing">This comment has been deleted.</div>'); }
    var h = img(objImg(c.FromImageId), 'smallavatar') + '<div class="cbody">' +
        link(plain(c.FromUserNameRaw || c.FromUserName), 'ViewWall(' + c.FromUserId + ')', 'name') + ' ' +
        (c.ExpandoText || c.Text) + '<div class="smeta"><span class="time">' + DisplayTime(c.UTCPublished) + '</span> &middot; ' +
        act('clike', c.LikesThis ? 'Unlike' : 'Like') + (c.FromUserId === currentUserId ? ' &middot; ' + act('cdelete', 'Delete') : '') +
        '</div>' + (c.LikesText ? '<div class="likes">' + c.LikesText + '</div>' : '') + '</div>';
    return $('<div class="comment"></div>').addClass(c.ActivityType === 'Comment' ? '' : 'update')
        .attr('id', 'comment' + c.CommentId).data('comment', c).html(h);
}

/* Fills the story's comment list; with no list given it shows the comments the story carries. */
function showComments($s, list) {
    var s = $s.data('story'), $l = $s.find('.clist').empty();
    $.each(list || s.Comments || [], function (i, c) { $l.append(commentEl(c)); });
}

function replaceStory($s, s) {
    var $n = storyEl(s);
    $s.replaceWith($n);
    showComments($n);
    return $n;
}

function showStories(stories, $list) {
    if (!stories || !stories.length) {
        if (!$list.children('.story').length) { $list.html('<div class="empty">There are no stories to show.</div>'); }
        return;
    }
    $.each(stories, function (i, s) {
        var $s = storyEl(s);
        $list.append($s);
        showComments($s);
    });
}

/* Loads a feed action into $list and offers "More stories" while the server has more. */
function loadStories(action, params, $list) {
    $('#morestories').remove();
    $list.busy();
    api(action, params, function (d) {
        $list.empty();
        showStories(d, $list);
        moreStories($list);
    });
}

function moreStories($list) {
    api('hasmore', null, function (d) {
        $('#morestories').remove();
        if (!d || !d.HasMore) { return; }
        $('<div id="morestories" class="more"><span class="actionlink">More stories</span></div>').insertAfter($list)
            .click(function () {
                $(this).busy(true);
                api('getmorenews', { foruserid: currentUserId }, function (s) {
                    $('#morestories').remove();
                    showStories(s, $list);
                    moreStories($list);
                });
            });
    });
}
