/* NewsFeedDisplayTimeCode.js: turns the local times in the story JSON into "5 minutes ago" and the like.
   The server writes DateTime.ToString() of the current culture: "3/5/2024 2:33:10 PM" (month first),
   "05.03.2024 14:33:10" (day first) or "2024-03-05 14:33:10". */
function parseTime(s) {
    var n = s ? String(s).match(/\d+/g) : null, y, m, d, h, dot;
    if (!n || n.length < 5) { return null; }
    dot = s.indexOf('.');
    if (n[0].length === 4) { y = n[0]; m = n[1]; d = n[2]; }
    else if (dot > 0 && dot < s.indexOf(' ')) { d = n[0]; m = n[1]; y = n[2]; }
    else { m = n[0]; d = n[1]; y = n[2]; }
    h = parseInt(n[3], 10);
    if (/pm/i.test(s) && h < 12) { h += 12; }
    if (/am/i.test(s) && h === 12) { h = 0; }
    return new Date(parseInt(y, 10), parseInt(m, 10) - 1, parseInt(d, 10), h, parseInt(n[4], 10), parseInt(n[5] || '0', 10));
}

function clockTime(t) {
    var h = t.getHours(), mi = t.getMinutes();
    return (h % 12 === 0 ? 12 : h % 12) + ':' + (mi < 10 ? '0' : '') + mi + (h < 12 ? 'am' : 'pm');
}

function DisplayTime(s) {
    var t = parseTime(s), sec, n, months = 'Jan Feb Mar Apr May Jun Jul Aug Sep Oct Nov Dec'.split(' ');
    if (!t) { return esc(s); }
    sec = (new Date().getTime() - t.getTime()) / 1000;
    if (sec < 60) { return 'a moment ago'; }
    if (sec < 3600) { n = Math.floor(sec / 60); return n + (n === 1 ? ' minute ago' : ' minutes ago'); }
    if (sec < 86400) { n = Math.floor(sec / 3600); return n + (n === 1 ? ' hour ago' : ' hours ago'); }
    if (sec < 172800) { return 'Yesterday at ' + clockTime(t); }
    return months[t.getMonth()] + ' ' + t.getDate() + (t.getFullYear() !== new Date().getFullYear() ? ', ' + t.getFullYear() : '') +
        ' at ' + clockTime(t);
}
