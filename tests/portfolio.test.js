// The page over HTTP against the started site, signed in through the sign-in stand-in.
const test = require('node:test');
const assert = require('node:assert');
const fs = require('node:fs');
const path = require('node:path');
const { sql, holdings, Visitor, label } = require('./site');

const footer = html => html.match(/<tr class="grdFooter[^>]*>([\s\S]*?)<\/tr>/)[1];

test('the grid lists the holdings with their figures and a total row', async () => {
    holdings(101, [
        ['Alpha Ltd', 'NSE', 10, 100, 110.5, 105.25],
        ['Beta Corp', 'BSE', 5, 200, 190.1, 195],
        ['Gamma Inc', 'NSE', 20, 50, null, null],
    ]);
    const { html } = await new Visitor().signIn(101);

    assert.deepStrictEqual(label(html, 'LastTradedPriceLabel', 0), { text: '110.50', style: '' });
    assert.deepStrictEqual(label(html, 'ActualChangeLabel', 0), { text: '5.25', style: 'color:Green;' });
    assert.strictEqual(label(html, 'PercentChangeLabel', 0).text, '+4.99');
    assert.strictEqual(label(html, 'CurrentMarketValueLabel', 0).text, '1105.00');
    assert.strictEqual(label(html, 'InvestmentCostLabel', 0).text, '1000.00');
    assert.deepStrictEqual(label(html, 'UnrealizedGainLossLabel', 0), { text: '105.00', style: 'color:Green;' });
    assert.strictEqual(label(html, 'PercentUnrealizedLabel', 0).text, '10.50');
    assert.deepStrictEqual(label(html, 'DailyGainLossLabel', 0), { text: '52.50', style: 'color:Green;' });

    assert.deepStrictEqual(label(html, 'ActualChangeLabel', 1), { text: '-4.90', style: 'color:Red;' });
    assert.strictEqual(label(html, 'PercentChangeLabel', 1).text, '-2.51');
    assert.deepStrictEqual(label(html, 'UnrealizedGainLossLabel', 1), { text: '-49.50', style: 'color:Red;' });
    assert.deepStrictEqual(label(html, 'DailyGainLossLabel', 1), { text: '-24.50', style: 'color:Red;' });

    // No price yet: the figures show as 0.00 in the default colour.
    assert.deepStrictEqual(label(html, 'ActualChangeLabel', 2), { text: '0.00', style: '' });
    assert.strictEqual(label(html, 'CurrentMarketValueLabel', 2).text, '0.00');
    assert.strictEqual(label(html, 'AverageBuyPriceLabel', 2).text, '50.00');

    assert.deepStrictEqual([...html.matchAll(/_ImageLabel_\d" src="Images\/(\w+)\.gif"/g)].map(m => m[1]),
        ['uparrow', 'downarrow', 'Aeq']);
    assert.deepStrictEqual([...html.matchAll(/<tr class="(grd\w+) pfitem" onmouseover="javascript:this.className = &#39;grdhighlight&#39;;"/g)].map(m => m[1]),
        ['grdRows', 'grdAltRows', 'grdRows']);

    // The overall % comes from the summed value and cost, and the unpriced holding has a cost but no value.
    const total = footer(html);
    assert.match(total, />Total</);
    assert.match(total, /<td class="fs14 ff txtRt">35<\/td>/);
    assert.match(total, /<b>2055.50<\/b><br\/>3000.00/);
    assert.match(total, /style="color:Green;"><b>55.50<\/b><br\/>-31.48 %</);
    assert.match(total, /style="color:Green;">28.00</);
});

test('nobody signed in, or no holdings, shows "No Stocks Available" and no grid', async () => {
    holdings(102, []);
    for (const page of [await new Visitor().open('HoldingViewTablet.aspx'), await new Visitor().signIn(102)]) {
        assert.strictEqual(page.status, 200);
        assert.match(page.html, /<span id="NoDataLabel"[^>]*>No Stocks Available<\/span>/);
        assert.doesNotMatch(page.html, /id="GridView1"/);
    }
});

test('Refresh reloads the holdings, and an error while refreshing is logged', async () => {
    holdings(103, [['Delta Ltd', 'NSE', 4, 10, 12, 11], ['Echo Ltd', 'BSE', 2, 30, 25, 26]]);
    const visitor = new Visitor();
    const first = await visitor.signIn(103);
    assert.match(footer(first.html), /color:Green;">2.00</);

    sql("UPDATE holding SET last_traded_price = 9 WHERE user_id = 103 AND company_name = 'Delta Ltd'");
    const refreshed = await visitor.refresh(first);
    assert.strictEqual(label(refreshed.html, 'LastTradedPriceLabel', 0).text, '9.00');
    assert.deepStrictEqual(label(refreshed.html, 'DailyGainLossLabel', 0), { text: '-8.00', style: 'color:Red;' });
    assert.match(footer(refreshed.html), /<b>86.00<\/b><br\/>100.00/);
    assert.match(footer(refreshed.html), /color:Red;"><b>-14.00<\/b><br\/>-14.00 %/);
    assert.match(footer(refreshed.html), /color:Red;">-10.00</);

    const log = path.join(__dirname, '..', 'src', 'App_Data', 'Portfolio.log');
    const logged = fs.existsSync(log) ? fs.readFileSync(log, 'utf8').length : 0;
    sql('ALTER TABLE holding RENAME TO holding_away');
    let failed;
    try {
        failed = await visitor.refresh(refreshed);
    } finally {
        sql('ALTER TABLE holding_away RENAME TO holding');
    }
    assert.strictEqual(failed.status, 200);
    assert.match(failed.html, /id="lnkDisclaimer"/);
    assert.match(fs.readFileSync(log, 'utf8').slice(logged), /PortfolioNavigator.ascx\tlnkHoldingPortfolio_Click\tSystem.Exception: HoldingPortfolio/);
});

test('MenuId or FromSL marks the page POPUP, else FRAME', async () => {
    const mark = async query => (await new Visitor().open('HoldingViewTablet.aspx' + query)).html
        .match(/id="PopUpOrFrame" type="hidden" value="(\w+)"/)[1];
    assert.strictEqual(await mark('?MenuId=12'), 'POPUP');
    assert.strictEqual(await mark('?FromSL=1'), 'POPUP');
    assert.strictEqual(await mark(''), 'FRAME');
});

test('headers, logo, disclaimer link, navigator and Refresh button', async () => {
    holdings(105, [['Foxtrot Ltd', 'NSE', 1, 10, 10, 10]]);
    const { html } = await new Visitor().signIn(105);
    assert.deepStrictEqual([...html.matchAll(/<th [^>]*>(.*?)<\/th>/g)].map(m => m[1]), ['Company Name', 'LTP & Change',
        'Qty', 'Avg Buy Price', 'Current Mkt. Value <br/> Investment Cost', 'Unrealized <br/>Gain/ Loss', "Day's Gain/Loss"]);
    assert.match(html, /<img id="ClientLogoImage" src="Images\/clientlogoP.gif"/);
    assert.match(html, /<a id="lnkDisclaimer" [^>]*href="Disclaimer.htm" target="_blank">\*Disclaimer :<\/a>/);
    assert.match(html, /id="PFMenu_lnkHoldingPortfolio" class="Selectedbtn"/);
    assert.match(html, /id="PFMenu_lnkTodaysPortfolio" class="btn"/);
    assert.match(html, /id="PFMenu_lnkCombinedPortfolio" class="btn"/);
    assert.match(html, /value="Refresh" id="RefreshImageButton" [^>]*style="background-image:url\(Skin\/General\/btn_refresh.png\);"/);
});
