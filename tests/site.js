// What the tests share: the started site (SITE), a visitor with its own session, and the database.
const { execFileSync } = require('node:child_process');

const site = process.env.SITE || 'http://127.0.0.1:8080/';

// Runs SQL in which each :'name' stands for a value given in vars.
function sql(text, vars = {}) {
    const set = Object.entries(vars).flatMap(([name, value]) => ['-v', `${name}=${value ?? ''}`]);
    execFileSync('psql', ['-q', '-v', 'ON_ERROR_STOP=1', ...set, '-h', '127.0.0.1', '-U', 'portfolio', '-d', 'portfolio'],
        { input: text, env: { ...process.env, PGPASSWORD: 'portfolio' } });
}

// Replaces the user's holdings: each is [company, exchange, quantity, average price, last price, previous close],
// a price that is not known yet given as null.
function holdings(userId, rows) {
    sql("DELETE FROM holding WHERE user_id = :'user'", { user: userId });
    for (const [company, exchange, qty, avg, ltp, close] of rows) {
        sql("INSERT INTO holding VALUES (:'user', 1, :'company', :'exchange', :'qty', :'avg', NULLIF(:'ltp', '')::numeric, NULLIF(:'close', '')::numeric)",
            { user: userId, company, exchange, qty, avg, ltp, close });
    }
}

// A browser over HTTP: keeps its session cookie and follows redirects.
class Visitor {
    async open(path, body) {
        const response = await fetch(new URL(path, site), {
            method: body ? 'POST' : 'GET', body, redirect: 'manual',
            headers: this.cookie ? { cookie: this.cookie } : {},
        });
        const cookie = response.headers.get('set-cookie');
        if (cookie) this.cookie = cookie.split(';')[0];
        if (response.status === 302) return this.open(response.headers.get('location'));
        return { path, status: response.status, html: await response.text() };
    }

    signIn(userId) {
        return this.open(`SignIn.aspx?UserId=${userId}`);
    }

    // Posts the page back as its Refresh button does.
    refresh(page) {
        const form = new URLSearchParams();
        for (const [input] of page.html.matchAll(/<input [^>]*type="hidden"[^>]*>/g)) {
            form.append(input.match(/name="([^"]*)"/)[1], input.match(/value="([^"]*)"/)[1]);
        }
        form.append('RefreshImageButton', 'Refresh');
        return this.open(page.path, form);
    }
}

// The text and style of a grid row's label, the row counted from 0.
function label(html, name, row) {
    const found = html.match(new RegExp(`id="GridView1_ctl\\d+_${name}_${row}"(?: style="([^"]*)")?>([^<]*)<`));
    return found && { text: found[2], style: found[1] || '' };
}

module.exports = { site, sql, holdings, Visitor, label };
