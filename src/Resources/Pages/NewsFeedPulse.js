/* NewsFeedPulse.js: the page core shared by the feed pages (globals, calls to the local server, links). */
/* These three must match NewsFeedView2's constants of the same names. */
var defaultNumStories = 20;
var defaultNumStoryCursors = 200;
var defaultMaxStoryComments = 3;

/* Globals that NewsFeedView2 sets in the init block, declared so that a page may test any of them. */
var currentUserId, currentImageId, currentUserName, sortby, view, objectId, imageId, objecttype,
    canviewobject, canupdateobject, isfollowing, isfavorite, isnewuser, username, usertitle,
    serverscount, friendscount, appscount, favoritescount, bookmarkscount, notificationscount,
    state, searchterm, searchtype, type,
    info_type, info_name, info_shortname, info_alias, info_deleted, info_disabled,
    info_ownerid, info_ownerfullname, info_owneremail, info_ownerworkphone, info_ownermobilephone,
    info_firstname, info_lastname, info_title, info_workphone, info_mobilephone;

/* URL of an action on the local server. Values are encoded with encodeURIComponent, so a space
   is %20 and never '+', which the server keeps as a plus sign. Every URL gets a cb key that
   defeats the browser cache (and makes 'navigate' pass its data key on). */
function actionUrl(action, params) {
    var s = '/?action=' + action, k;
    if (params) {
        for (k in params) {
            if (params.hasOwnProperty(k) && params[k] !== undefined && params[k] !== null) {
                s += '&' + k + '=' + encodeURIComponent(params[k]);
            }
        }
    }
    return s + '&cb=' + new Date().getTime();
}

/* Calls an action and hands its JSON (or null for an empty reply) to done. */
function api(action, params, done) {
    return $.ajax({ url: actionUrl(action, params), dataType: 'text', cache: true })
        .done(function (text) {
            var data = null;
            if (text) {
                try { data = $.parseJSON(text); } catch (e) { data = null; }
            }
            if (done) { done(data); }
        })
        .fail(function () { if (done) { done(null); } });
}

/* Opens a page of the main view in this browser. */
function go(action, data) {
    window.location.href = actionUrl(action, data === undefined || data === null ? null : { data: data });
}

/* Asks the plug-in to move the main view (used by the panes, which are other browsers). */
function navTo(navto, data) {
    api('navigate', data === undefined || data === null ? { navto: navto } : { navto: navto, data: data });
}

function esc(s) {
    return String(s === undefined || s === null ? '' : s).replace(/&/g, '&amp;').replace(/</g, '&lt;')
        .replace(/>/g, '&gt;').replace(/"/g, '&quot;').replace(/'/g, '&#39;');
}

function objImg(id) { return '/?action=objectimage&id=' + id; }
function resImg(name) { return '/?action=resourceimage&id=' + name; }
function img(src, cls) { return '<img src="' + src + '" class="' + (cls || '') + '" alt="">'; }

/* Link targets written into the HTML that the server builds (StoryUtility, NotificationUtility). */
function ViewWall(id) { go('loadwall', id); }
function ViewProfile(id) { go('loadinfo', id); }
function ViewStory(id) { go('loadstory', id); }
function ViewList(el) { showUserList('People', $(el).attr('data')); }
function ViewLikesList(el) { showUserList('People who like this', $(el).attr('data')); }
function ViewFollowsList(el) { showUserList('People who follow this', $(el).attr('data')); }
function ExpandText(id) { $('#more' + id).hide(); $('#expando' + id).show(); }
function DoAppAction(app, server, appaction, data) {
    api('doappaction', { app: app || 0, server: server || 0, appaction: appaction, data: data });
}
function ShowHelp(helpview, id, objtype) { api('help', { view: helpview, id: id, type: objtype }); }

/* A clickable span that behaves like a link. */
function link(text, onclick, cls) {
    return '<span class="actionlink ' + (cls || '') + '" onclick="' + esc(onclick) + '">' + text + '</span>';
}

$(function () {
    $(document).on('mouseenter', '.actionlink', function () { $(this).addClass('hoverlinkactive'); })
        .on('mouseleave', '.actionlink', function () { $(this).removeClass('hoverlinkactive'); });
});
