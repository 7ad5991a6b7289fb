/* NewsFeedJqueryPlugins.js: small jQuery plugins used by the feed pages. */
(function ($) {
    /* Replaces the content with the waiting animation (small or big). */
    $.fn.busy = function (small) {
        return this.html('<div class="busy"><img src="/?action=resourceimage&id=' +
            (small ? 'feedwaiticonsmall' : 'feedwaiticon') + '" alt=""></div>');
    };

    /* Draws "Previous | Page n of m | Next" and calls onpage(newPage) when one is clicked. */
    $.fn.pager = function (page, totalPages, hasMore, onpage) {
        var $p = $('<div class="pager"></div>');
        if (page > 1) {
            $('<span class="actionlink">&laquo; Previous</span>').click(function () { onpage(page - 1); }).appendTo($p);
        }
        $p.append(' <span class="pageno">Page ' + page + ' of ' + Math.max(totalPages, page) + '</span> ');
        if (hasMore || page < totalPages) {
            $('<span class="actionlink">Next &raquo;</span>').click(function () { onpage(page + 1); }).appendTo($p);
        }
        return this.empty().append($p);
    };

    /* Tab strip: items is [[key, label], ...]; the active key is marked and onpick(key) called on a click. */
    $.fn.tabs = function (items, active, onpick) {
        var $t = this.empty().addClass('tabs');
        $.each(items, function (i, it) {
            $('<span class="tab"></span>').html(it[1]).toggleClass('active', it[0] === active)
                .click(function () {
                    $t.children().removeClass('active');
                    $(this).addClass('active');
                    onpick(it[0]);
                }).appendTo($t);
        });
        return this;
    };
})(jQuery);
