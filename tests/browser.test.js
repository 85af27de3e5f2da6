// In headless Chromium: the page's script keeps the grid's header in view while the grid scrolls.
const test = require('node:test');
const assert = require('node:assert');
const { chromium } = require('playwright-core');
const { site, holdings } = require('./site');

const unusedScripts = ['NetPosition.js', 'registrationJS.js', 'Constants.js', 'Global.js', 'jquery.simplemodal.js', 'Function.js'];

test('the header stays in view while the grid scrolls, and the page names the window', async () => {
    holdings(106, Array.from({ length: 25 }, (_, i) => [`Company ${String(i).padStart(2, '0')}`, 'NSE', 1, 10, 11, 10]));
    const browser = await chromium.launch({
        executablePath: '/usr/bin/chromium',
        args: ['--no-sandbox', '--disable-gpu', '--disable-quic', '--no-first-run', '--disable-background-networking',
            '--disable-component-update', '--disable-sync'],
    });
    try {
        const page = await browser.newPage();
        const errors = [];
        page.on('pageerror', error => errors.push(error.message));
        page.on('response', response => {
            const file = new URL(response.url()).pathname.split('/').pop();
            if (response.status() >= 400 && !unusedScripts.includes(file)) errors.push(`${response.status()} ${response.url()}`);
        });
        await page.goto(new URL('SignIn.aspx?UserId=106', site).href, { waitUntil: 'load' });
        assert.strictEqual(await page.title(), 'My Portfolio');

        const headerTop = () => page.evaluate(() =>
            document.querySelector('#GridView1 th').getBoundingClientRect().top - document.getElementById('Div').getBoundingClientRect().top);
        const before = await headerTop();
        await page.evaluate(() => { document.getElementById('Div').scrollTop = 300; });
        await page.waitForFunction(() => document.querySelector('#GridView1 th').style.top === '300px');
        assert.ok(Math.abs(await headerTop() - before) < 2);

        // After the mouse leaves a row, the row gets back the class it was given.
        const first = page.locator('#GridView1 > tbody > tr').nth(1);
        await first.hover();
        assert.strictEqual(await first.getAttribute('class'), 'grdhighlight');
        await page.mouse.move(0, 0);
        assert.strictEqual(await first.getAttribute('class'), 'grdRows pfitem');

        await Promise.all([page.waitForNavigation(), page.evaluate(() => RelaodPortfolio())]);
        assert.strictEqual(await page.locator('#GridView1 tr.pfitem').count(), 25);

        const [disclaimer] = await Promise.all([page.waitForEvent('popup'), page.click('#lnkDisclaimer')]);
        await disclaimer.waitForLoadState();
        assert.strictEqual(await disclaimer.title(), 'Disclaimer');
        assert.deepStrictEqual(errors, []);
    } finally {
        await browser.close();
    }
});
