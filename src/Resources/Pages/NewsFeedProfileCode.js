/* NewsFeedProfileCode.js: the head of a wall (picture, name, follow and favourite buttons, tabs) and
   the Info tab, where a user, server or application can edit its info and picture (chooseimage, saveinfo). */
function wallHead($h, active) {
    var own = objecttype === 'user' && objectId === currentUserId, tabs = [['wall', 'Wall'], ['info', 'Info'], ['followers', 'Followers']];
    $h.html(img(objImg(imageId), 'bigavatar') + '<div class="walltitle"><h2></h2><div class="sub"></div><div class="wallbuttons"></div></div><div class="walltabs"></div>');
    api('getusers', { userids: objectId }, function (d) {
        var o = d && d.List && d.List[0];
        if (o) { $h.find('h2').text(o.Alias || o.FullName); $h.find('.sub').text(o.FirstName !== undefined ? (o.Title || '') : (o.Name || '')); }
    });
    if (!own) {
        $('<button></button>').text(isfollowing ? 'Unfollow' : 'Follow').click(function () {
            var $b = $(this);
            api('addfollow', { foruserid: currentUserId, followid: objectId, isfollow: isfollowing ? 0 : 1 }, function () {
                isfollowing = !isfollowing;
                $b.text(isfollowing ? 'Unfollow' : 'Follow');
            });
        }).appendTo($h.find('.wallbuttons'));
        $('<button></button>').text(isfavorite ? 'Remove favorite' : 'Add favorite').click(function () {
            var $b = $(this);
            api('addfavorite', { foruserid: currentUserId, favoriteid: objectId, isFavorite: isfavorite ? 0 : 1 }, function () {
                isfavorite = !isfavorite;
                $b.text(isfavorite ? 'Remove favorite' : 'Add favorite');
            });
        }).appendTo($h.find('.wallbuttons'));
    }
    $h.find('.wallbuttons').append(' ' + link('Help', "ShowHelp('" + active + "', " + objectId + ", '" + objecttype + "')"));
    if (objecttype === 'user') { tabs.push(['following', 'Following']); tabs.push(['favorites', 'Favorites']); }
    $h.find('.walltabs').tabs(tabs, active, function (k) {
        if (k === 'wall') { go('loadwall', objectId); }
        else if (k === 'info') { go('loadinfo', objectId); }
        else {
            $('#postbox,#timeline,#morestories').hide();
            $('#stories').show();
            if (k === 'followers') { entryList($('#stories'), 'getfollowers', objectId, 'No followers yet.'); }
            if (k === 'following') { entryList($('#stories'), 'getfollowings', objectId, 'Not following anything yet.'); }
            if (k === 'favorites') { entryList($('#stories'), 'loadfavoritesforuser', objectId, 'No favorites yet.', 'none'); }
        }
    });
}

function infoRow(label, value) {
    return '<tr><th>' + label + '</th><td>' + value + '</td></tr>';
}

function showInfo($c) {
    var h = '<table class="info">', user = info_type === 'user';
    if (user) {
        h += infoRow('Name', plain(info_firstname + ' ' + info_lastname)) + infoRow('Title', plain(info_title)) +
            infoRow('E-mail', plain(info_name)) + infoRow('Work phone', plain(info_workphone)) + infoRow('Mobile phone', plain(info_mobilephone));
    } else {
        h += infoRow('Name', plain(info_alias)) + infoRow(info_type === 'asset' ? 'Server' : 'Application', plain(info_name));
    }
    h += infoRow('Profile name', plain(info_shortname));
    if (info_deleted || info_disabled) { h += infoRow('Status', info_deleted ? 'Deleted' : 'Disabled'); }
    if (info_ownerid) {
        h += infoRow('Owner', link(plain(info_ownerfullname), 'ViewWall(' + info_ownerid + ')') + '<br>' + plain(info_owneremail) +
            (info_ownerworkphone ? '<br>Work: ' + plain(info_ownerworkphone) : '') + (info_ownermobilephone ? '<br>Mobile: ' + plain(info_ownermobilephone) : ''));
    }
    $c.html(h + '</table>');
    if (canupdateobject) { $('<button>Edit info</button>').click(function () { editInfo($c); }).appendTo($c); }
}

function unwbr(s) { return String(s || '').replace(/<wbr\/>/g, ''); }

function editInfo($c) {
    var user = info_type === 'user', changed = false, f = '<table class="info">';
    function field(name, label, value) { f += infoRow(label, '<input type="text" name="' + name + '" value="' + esc(unwbr(value)) + '">'); }
    if (user) {
        f += infoRow('Name', plain(info_firstname + ' ' + info_lastname));
        field('title', 'Title', info_title);
        field('workphone', 'Work phone', info_workphone);
        field('mobilephone', 'Mobile phone', info_mobilephone);
        if (!unwbr(info_shortname)) { field('shortname', 'Profile name', ''); }
    } else {
        field('alias', 'Name', info_alias);
        field('shortname', 'Profile name', info_shortname);
        f += infoRow('Owner', '<select name="ownerid"><option value="0">(none)</option></select>');
    }
    f += infoRow('Picture', img(objImg(imageId), 'bigavatar preview') + ' <button class="choose">Change picture</button>');
    $c.html(f + '</table><button class="save">Save</button> <button class="cancel">Cancel</button> ' +
        link('Help', "ShowHelp('editinfo', " + objectId + ", '" + info_type + "')"));
    if (!user) {
        api('getusers', null, function (d) {
            var $s = $c.find('select[name=ownerid]');
            $.each(d && d.List ? d.List : [], function (i, o) {
                $('<option></option>').val(o.Id).text(o.FullName || o.Alias).appendTo($s);
            });
            $s.val(String(info_ownerid || 0));
        });
    }
    $c.find('.choose').click(function () {
        api('chooseimage', null, function (r) {
            if (r && r.Result === 'ok') { changed = true; $c.find('.preview').attr('src', actionUrl('resourceimage', { id: 'fileuploadimage' })); }
        });
    });
    $c.find('.cancel').click(function () { showInfo($c); });
    $c.find('.save').click(function () {
        var v = function (n) { return $c.find('[name=' + n + ']').val(); }, p, err = '';
        if (user) {
            p = { type: 'user', objectid: objectId, alias: unwbr(info_alias), shortname: $.trim(v('shortname') || unwbr(info_shortname)), firstname: unwbr(info_firstname),
                lastname: unwbr(info_lastname), title: v('title'), email: unwbr(info_name), workphone: v('workphone'), mobilephone: v('mobilephone'), changedimage: changed };
        } else {
            p = { type: info_type, objectid: objectId, alias: v('alias'), shortname: $.trim(v('shortname')), name: unwbr(info_name), ownerid: v('ownerid') || 0, changedimage: changed };
            if (!p.alias) { err = 'Name must contain a value. '; }
        }
        if (!p.shortname || p.shortname.indexOf(' ') >= 0) { err += 'Profile Name cannot contain spaces.'; }
        if (err) { showMessage(err); return; }
        api('saveinfo', p, function () { go('loadinfo', objectId); });
    });
}
