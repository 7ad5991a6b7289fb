/* NewsFeedActivityTimelineCode.js: a bar chart of the activity of the last 14 days (gettimeline, one
   slice a day). Clicking a day calls onpick(range, label); the range holds the start_* and end_* keys
   the server reads (month 0-based). */
var timelineDays = 14;

function timeRange(start, end) {
    return {
        start_year: start.getFullYear(), start_month: start.getMonth(), start_day: start.getDate(),
        start_hour: start.getHours(), start_minute: start.getMinutes(),
        end_year: end.getFullYear(), end_month: end.getMonth(), end_day: end.getDate(),
        end_hour: end.getHours(), end_minute: end.getMinutes()
    };
}

function dayStart(offset) {
    var d = new Date();
    return new Date(d.getFullYear(), d.getMonth(), d.getDate() + offset);
}

/* feed: "news" or "wall"; id: the user whose news, or the object whose wall; filter: the news filter. */
function timeline($t, feed, id, filter, onpick) {
    var start = dayStart(1 - timelineDays), end = dayStart(1);
    $t.addClass('timeline').busy(true);
    api('gettimeline', $.extend({ id: id, feed: feed, filter: filter || 'All', numslices: timelineDays }, timeRange(start, end)), function (d) {
        var counts = d && d.Counts ? d.Counts : [], max = d && d.Max ? d.Max : 0, $bars = $('<div class="bars"></div>');
        if (!max) { $.each(counts, function (i, c) { if (c > max) { max = c; } }); }
        $.each(counts, function (i, c) {
            var from = dayStart(1 - timelineDays + i), to = dayStart(2 - timelineDays + i),
                label = (from.getMonth() + 1) + '/' + from.getDate();
            $('<div class="bar"></div>').attr('title', c + ' on ' + label)
                .append($('<div class="barfill"></div>').css('height', max ? Math.round(30 * c / max) + 'px' : '0'))
                .append('<div class="barlabel">' + from.getDate() + '</div>')
                .click(function () {
                    $t.find('.bar').removeClass('picked');
                    $(this).addClass('picked');
                    onpick(timeRange(from, to), label);
                }).appendTo($bars);
        });
        $t.empty().append('<div class="timelinetitle">Activity, last ' + timelineDays + ' days (click a day)</div>').append($bars);
    });
}
