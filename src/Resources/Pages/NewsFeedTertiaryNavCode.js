/* NewsFeedTertiaryNavCode.js: lists of colleagues, servers and applications (DirectoryUtility's JSON)
   with follow and favourite buttons, filters and paging. */
function objType(o) {
    if (o.ObjectType) { return o.ObjectType === 'User' ? 'user' : (o.ObjectType === 'Asset' ? 'asset' : 'app'); }
    if (o.FirstName !== undefined) { return 'user'; }
    return o.AssetType !== undefined ? 'asset' : 'app';
}

/* One entry; a directory object or a favourite/follower entry. mode "fav" gives a favourite button
   (only the favourites list knows that state), "none" no button, otherwise a follow button. */
function dirItem(o, mode) {
    var t = objType(o), canView = !(t === 'asset' && o.CanView === false), $d = $('<div class="diritem"></div>'), $b, sub;
    sub = t === 'user' ? (o.Title || '') : (o.Name && o.Name !== o.Alias ? o.Name : '');
    $d.append(img(objImg(o.ImageId), 'avatar'))
        .append('<div class="dirtext">' + img(resImg(t === 'user' ? 'user16' : t + '16'), 'icon') + ' ' +
            (canView ? link(esc(o.Alias || o.FullName), 'ViewWall(' + o.Id + ')', 'name') : '<span class="name">' + esc(o.Alias || o.FullName) + '</span> (no access)') +
            (o.IsDeleted ? ' (deleted)' : '') + (o.IsDisabled ? ' (disabled)' : '') +
            '<div class="sub">' + esc(sub) + '</div></div>');
    $b = $('<div class="dirbuttons"></div>').appendTo($d);
    if (o.Id !== currentUserId && !mode && o.IsFollowing !== undefined) {
        $('<button></button>').text(o.IsFollowing ? 'Unfollow' : 'Follow').click(function () {
            var $btn = $(this);
            api('addfollow', { foruserid: currentUserId, followid: o.Id, isfollow: o.IsFollowing ? 0 : 1 }, function () {
                o.IsFollowing = !o.IsFollowing;
                $btn.text(o.IsFollowing ? 'Unfollow' : 'Follow');
            });
        }).appendTo($b);
    }
    if (mode === 'fav') {
        $('<button></button>').text(o.IsFavorite ? 'Remove favorite' : 'Add favorite').click(function () {
            var $btn = $(this);
            api('addfavorite', { foruserid: currentUserId, favoriteid: o.Id, isFavorite: o.IsFavorite ? 0 : 1 }, function () {
                o.IsFavorite = !o.IsFavorite;
                $btn.text(o.IsFavorite ? 'Remove favorite' : 'Add favorite');
            });
        }).appendTo($b);
    }
    return $d;
}

/* A filterable, paged directory in $c. cfg: action, title, help, filters ([[filter2, label], ...]),
   filter (the name filter to start with), mode (see dirItem). */
function directory($c, cfg) {
    var page = 1, filter2 = cfg.filters[0][0], $list, $pager, $q;
    $c.html('<h2></h2><div class="dirsearch"><input type="text" class="dirfilter"> <button>Search</button> ' +
        link('Help', "ShowHelp('" + cfg.help + "')") + '</div><div class="dirtabs"></div><div class="dirlist"></div><div class="dirpager"></div>');
    $c.find('h2').text(cfg.title);
    $list = $c.find('.dirlist');
    $pager = $c.find('.dirpager');
    $q = $c.find('.dirfilter').val(cfg.filter || '').keydown(function (e) { if (e.which === 13) { page = 1; load(); } });
    $c.find('.dirsearch button').click(function () { page = 1; load(); });
    if (cfg.filters.length > 1) { $c.find('.dirtabs').tabs(cfg.filters, filter2, function (k) { filter2 = k; page = 1; load(); }); }
    function load() {
        $list.busy();
        $pager.empty();
        api(cfg.action, { foruserid: currentUserId, filter: $q.val(), filter2: filter2, page: page, pagesize: 20 }, function (d) {
            $list.empty();
            if (!d || !d.List || !d.List.length) { $list.html('<div class="empty">Nothing to show.</div>'); }
            else { $.each(d.List, function (i, o) { $list.append(dirItem(o, cfg.mode)); }); }
            if (d) { $pager.pager(page, d.TotalPages, d.HasMore, function (p) { page = p; load(); }); }
        });
    }
    load();
}

/* Lists the entries of an action that answers with a plain array (getfollowers, getfollowings,
   loadfavoritesforuser). */
function entryList($c, action, id, empty, mode) {
    $c.busy();
    api(action, { foruserid: id }, function (d) {
        $c.empty();
        if (!d || !d.length) { $c.html('<div class="empty">' + empty + '</div>'); return; }
        $.each(d, function (i, o) { $c.append(dirItem(o, mode)); });
    });
}
