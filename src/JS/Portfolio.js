// The portfolio page's own functions.

// Keeps the grid's header row at the top of the div that scrolls the grid.
function fixHeader(gridId) {
    setonScroll($('#' + gridId).closest('.pfdatadiv')[0], gridId);
}

// The scrolling div's onscroll: moves the header row down by as much as the div has scrolled.
function setonScroll(div, gridId) {
    $('#' + gridId + ' > tbody > tr:first > th').css({ position: 'relative', top: div.scrollTop + 'px' });
}

// Reloads the portfolio as the Refresh button does.
function RelaodPortfolio() {
    document.getElementById('RefreshImageButton').click();
}

// Gives the window the title of the page shown.
function HidePopUpHeader(title) {
    document.title = title;
}
